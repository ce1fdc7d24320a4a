/*
 * Destroys its GameObject on the first frame after timer2 seconds (2 by default) have passed.
 */
using System;
using UnityEngine;

public class DestroyAfterTime : MonoBehaviour
{
	public float timer2 = 2f;
	private float timer;
	private void Start()
	{
	}
	private void Update()
	{
		this.timer += Time.deltaTime;
		if (this.timer > this.timer2)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}
}
