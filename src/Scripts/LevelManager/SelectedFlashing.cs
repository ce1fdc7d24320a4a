/*
 * Pulses a material's alpha between colorLow and colorHigh in scaled time, like a highlight on the
 * selected item.
 */
using UnityEngine;

public class SelectedFlashing : MonoBehaviour
{
	public float speed = 1f;
	public float colorLow = 0.5f;
	public float colorHigh = 1f;
	
	GameObject border;
	Color color;
	
	private bool goDown = true;
	private bool goUp;
	
	void Start()
	{
		
		border = gameObject;
		color = border.GetComponent<Renderer>().material.color;
		color.a = 1f;
		border.GetComponent<Renderer>().material.color = color;
	}
	void Update()
	{

		// The static GUIManager.resetFlash restarts the pulse at full alpha. It is cleared here,
		// so only the first component whose Update sees it resets.
		if (GUIManager.resetFlash == true) {
			color.a = 1f;
			border.GetComponent<Renderer>().material.color = color;
			GUIManager.resetFlash = false;
		}

		border.GetComponent<Renderer>().material.color = color;
		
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
