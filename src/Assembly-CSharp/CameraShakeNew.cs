/*
 * Jitters the camera's transform after other code raises the static shakeSmall or shakeBig flag.
 * Update then starts the matching preset: it records the current transform as the origin, loads
 * that preset's intensity and decay, and raises ControllerVibrate.vibrate. On each frame with
 * positive intensity, the position is offset within a sphere of that radius and the rotation is
 * nudged, then intensity drops by decay times GUIManager.scaler; for example, intensity 0.5 with
 * decay 0.01 and scaler 1 lasts 50 frames. Once intensity reaches zero, or while
 * Gameplay.gamePause is set, the transform snaps to world origin and identity rotation.
 */
using System;
using UnityEngine;

public class CameraShakeNew : MonoBehaviour
{
	private Vector3 originPosition;
	private Quaternion originRotation;
	private float shake_decay;
	private float shake_intensity;
	public float shakeSmallIntensity;
	public float shakeSmallDecay;
	public float shakeBigIntensity;
	public float shakeBigDecay;
	public static bool shakeSmall;
	public static bool shakeBig;
	public static bool shaking;
	private void Awake()
	{
		shake_intensity = 0f;
		shake_decay = 0f;
	}
	private void Update()
	{
		if (shake_intensity > 0f)
		{
			base.transform.position = this.originPosition + UnityEngine.Random.insideUnitSphere * shake_intensity;
			base.transform.rotation = new Quaternion(this.originRotation.x + UnityEngine.Random.Range(-shake_intensity, shake_intensity) * 0.2f * Time.deltaTime, this.originRotation.y + UnityEngine.Random.Range(-shake_intensity, shake_intensity) * 0.2f * Time.deltaTime, this.originRotation.z + UnityEngine.Random.Range(-shake_intensity, shake_intensity) * 0.2f * Time.deltaTime, this.originRotation.w + UnityEngine.Random.Range(-shake_intensity, shake_intensity) * 0.2f * Time.deltaTime);
			shake_intensity -= this.shake_decay * GUIManager.scaler;
			CameraShakeNew.shaking = true;
		}
		else
		{
			base.transform.position = new Vector3(0f, 0f, 0f);
			base.transform.rotation = Quaternion.identity;
			CameraShakeNew.shaking = false;
		}
		// Requests are read after this frame's shake step, so a new shake first shows on the next
		// frame.
		if (CameraShakeNew.shakeSmall)
		{
			this.ShakeSmall();
			CameraShakeNew.shakeSmall = false;
		}
		if (CameraShakeNew.shakeBig)
		{
			this.ShakeBig();
			CameraShakeNew.shakeBig = false;
		}
		if (Gameplay.gamePause)
		{
			base.transform.position = new Vector3(0f, 0f, 0f);
			base.transform.rotation = Quaternion.identity;
			CameraShakeNew.shaking = false;
		}
	}
	public void ShakeBig()
	{
		ControllerVibrate.vibrate = true;
		this.originPosition = base.transform.position;
		this.originRotation = base.transform.rotation;
		this.shake_intensity = this.shakeBigIntensity;
		this.shake_decay = this.shakeBigDecay;
	}
	public void ShakeSmall()
	{
		ControllerVibrate.vibrate = true;
		this.originPosition = base.transform.position;
		this.originRotation = base.transform.rotation;
		this.shake_intensity = this.shakeSmallIntensity;
		this.shake_decay = this.shakeSmallDecay;
	}
}
