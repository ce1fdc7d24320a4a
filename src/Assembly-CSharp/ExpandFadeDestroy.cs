/*
 * Grows targets by speed times GUIManager.scaler per frame until its y scale passes growTo, starts
 * fading once y reaches half of growTo, and destroys targets when the fade ends.
 */
using System;
using UnityEngine;

public class ExpandFadeDestroy : MonoBehaviour
{
	public GameObject targets;
	public Renderer[] targetsAlpha;
	public float speed = 0.1f;
	public float fadeSpeed = 0.1f;
	private bool expand;
	private bool fade;
	public float growTo;
	private Color color;
	private void Start()
	{
		this.expand = true;
	}
	private void Update()
	{
		if (this.expand)
		{
			if (this.targets.transform.localScale.y <= this.growTo)
			{
				this.targets.transform.localScale += new Vector3(this.speed * GUIManager.scaler, this.speed * GUIManager.scaler, this.speed * GUIManager.scaler);
				if (this.targets.transform.localScale.y >= this.growTo / 2f)
				{
					this.fade = true;
				}
			}
			else
			{
				this.expand = false;
			}
		}
		if (this.fade)
		{
			// Only the first renderer's alpha is checked; each frame every renderer loses
			// fadeSpeed, so fadeSpeed 0.1 empties full alpha in ten frames.
			if (this.targetsAlpha[0].material.color.a > 0f)
			{
				for (int i = 0; i < this.targetsAlpha.Length; i++)
				{
					this.color = this.targetsAlpha[i].material.color;
					this.color.a -= this.fadeSpeed;
					this.targetsAlpha[i].material.color = this.color;
				}
				return;
			}
			this.expand = false;
			this.fade = true;
			UnityEngine.Object.Destroy(this.targets);
		}
	}
}
