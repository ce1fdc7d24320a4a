/*
 * Holds its own renderer at full alpha for howLong seconds, then fades it; unless
 * specialDontDestroy is set, it destroys the object once alpha drops below zero.
 */
using System;
using UnityEngine;

public class FadeAfterTime : MonoBehaviour
{
	public GameObject border;
	public float speed = 1f;
	private Color color;
	private bool goDown;
	private float timer;
	public float howLong;
	private bool done;
	public bool specialDontDestroy;
	private void Start()
	{
		this.border = base.gameObject;
		this.color = this.border.GetComponent<Renderer>().material.color;
		this.color.a = 1f;
	}
	private void Update()
	{
		if (!this.done)
		{
			this.timer += Time.deltaTime;
			this.border.GetComponent<Renderer>().material.color = this.color;
			if (this.timer >= this.howLong)
			{
				this.goDown = true;
			}
			if (this.goDown)
			{
				// Alpha falls by 1/speed per second, so speed is the fade length in seconds; speed
				// 2 fades over two seconds.
				this.color.a = this.color.a - Time.deltaTime / this.speed;
			}
			if (this.color.a < 0f)
			{
				this.border.GetComponent<Renderer>().material.color = this.color;
				this.done = true;
			}
		}
		if (!this.specialDontDestroy && this.done)
		{
			UnityEngine.Object.Destroy(this.border);
		}
	}
}
