/*
 * Pulses its own GameObject's scale: it grows all three axes until the y scale passes highScale,
 * then shrinks them until y drops below lowScale, and repeats.
 */
using UnityEngine;

public class ExpandContract : MonoBehaviour
{
	private GameObject thingToShrink;
	public float speed = 0.002f;
	private bool grow;
	private bool shrink;
	public float lowScale;
	public float highScale;
	private void Start()
	{
		this.thingToShrink = base.gameObject;
		this.grow = true;
	}
	private void Update()
	{
		if (this.grow)
		{
			if (this.thingToShrink.transform.localScale.y <= this.highScale)
			{
				// Speed times deltaTime times 60 equals speed per frame at 60 fps, so the default
				// 0.002 changes scale by 0.12 per second at any frame rate; each switch happens
				// one step past its bound.
				this.thingToShrink.transform.localScale = new Vector3(this.thingToShrink.transform.localScale.x + this.speed * Time.deltaTime * 60f, this.thingToShrink.transform.localScale.y + this.speed * Time.deltaTime * 60f, this.thingToShrink.transform.localScale.z + this.speed * Time.deltaTime * 60f);
			}
			else
			{
				this.grow = false;
				this.shrink = true;
			}
		}
		if (this.shrink)
		{
			if (this.thingToShrink.transform.localScale.y >= this.lowScale)
			{
				this.thingToShrink.transform.localScale = new Vector3(this.thingToShrink.transform.localScale.x - this.speed * Time.deltaTime * 60f, this.thingToShrink.transform.localScale.y - this.speed * Time.deltaTime * 60f, this.thingToShrink.transform.localScale.z - this.speed * Time.deltaTime * 60f);
				return;
			}
			this.grow = true;
			this.shrink = false;
		}
	}
}
