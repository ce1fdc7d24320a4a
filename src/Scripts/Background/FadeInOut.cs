/*
 * Pulses the alpha of this object's material between colorLow and colorHigh, changing alpha by one
 * unit every speed seconds. Start reads the material colour once. Each Update writes the stored
 * colour back before stepping it, so the material shows the previous frame's alpha. With unscaled
 * set, the pulse keeps running while the time scale is zero.
 */
using UnityEngine;

public class FadeInOut : MonoBehaviour
{
	private bool goDown = true;
	public float speed = 1f;
	public float colorLow = 0.5f;
	public float colorHigh = 1f;

	public GameObject border;
	Color color;

	private bool goUp;

	public float startingA = 1f;
	public bool startA;
	public bool unscaled;

	void Start()
	{

		border = gameObject;
		color = border.GetComponent<Renderer>().material.color;
		color.a = 1f;
		// Starts at startingA instead of full opacity.
		if (startA) {
			color.a = startingA;
		}
	}
	void Update()
	{
		if (unscaled == true)
		{
			border.GetComponent<Renderer>().material.color = color;
			
			if (color.a <= colorLow && goUp == false)
			{
				color.a = colorLow;
				goDown = false;
				goUp = true;
			}
			if (color.a >= colorHigh && goDown == false)
			{
				
				color.a = colorHigh;
				goUp = false;
				goDown = true;
			}
			if (goDown == true)
			{
				// Only this branch clamps alpha at the bounds; the scaled branch below can
				// overshoot by one step.
				color.a -= Time.unscaledDeltaTime / speed;
			}
			if (goUp == true)
			{
				
				color.a += Time.unscaledDeltaTime / speed;
			}
		}
		else
		{	border.GetComponent<Renderer>().material.color = color;
			
			if (color.a <= colorLow)
			{
				goDown = false;
				goUp = true;
			}
			if (color.a >= colorHigh)
			{
				goUp = false;
				goDown = true;
			}
			if (goDown == true)
			{
				color.a -= Time.deltaTime / speed;
			}
			if (goUp == true)
			{
				color.a += Time.deltaTime / speed;
			}
		}

	}
}
