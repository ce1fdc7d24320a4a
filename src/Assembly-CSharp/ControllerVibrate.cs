/*
 * Turns the static vibrate and vibrateSmall request flags into a vibrating state that lasts
 * vibrateLength (0.25) seconds, timed with Time.deltaTime. All of this runs only while
 * SaveManager.vibrate equals 1; otherwise requests stay set and the timer pauses.
 */
using UnityEngine;

public class ControllerVibrate : MonoBehaviour
{
	public static bool vibrate;
	public static bool vibrateSmall;
	private bool vibrating;
	private float vibrateTimer;
	private float vibrateLength = 0.25f;
	private void Start()
	{
		ControllerVibrate.vibrate = false;
		ControllerVibrate.vibrateSmall = false;
		this.vibrating = false;
		this.vibrateTimer = 0f;
		this.vibrateLength = 0.25f;
	}
	private void Update()
	{
		if (SaveManager.vibrate == 1)
		{
			if (ControllerVibrate.vibrateSmall)
			{
				this.VibrateSmall();
				ControllerVibrate.vibrateSmall = false;
			}
			if (ControllerVibrate.vibrate)
			{
				this.Vibrate();
				ControllerVibrate.vibrate = false;
			}
			if (this.vibrating)
			{
				this.vibrateTimer += Time.deltaTime;
				if (this.vibrateTimer >= this.vibrateLength)
				{
					this.vibrating = false;
					this.vibrateTimer = 0f;
				}
			}
		}
	}
	private void Vibrate()
	{
		ControllerVibrate.vibrate = false;
		this.vibrating = true;
	}
	private void VibrateSmall()
	{
		ControllerVibrate.vibrateSmall = false;
		this.vibrating = true;
	}
}
