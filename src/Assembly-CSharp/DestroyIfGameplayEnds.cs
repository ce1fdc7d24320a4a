/*
 * Destroys its GameObject once Gameplay.gameOn is false, or, with ifGameplayStarts set, once it
 * becomes true.
 */
using System;
using UnityEngine;

public class DestroyIfGameplayEnds : MonoBehaviour
{
	public bool ifGameplayStarts;
	private void Start()
	{
	}
	private void Update()
	{
		if (!this.ifGameplayStarts && !Gameplay.gameOn)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
		if (this.ifGameplayStarts && Gameplay.gameOn)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}
}
