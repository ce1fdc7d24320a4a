/*
 * Shows the gamepad prompt and hides the mouse prompt while GUIManager.usingController is true,
 * and does the reverse otherwise, calling SetActive only when a state differs.
 */
using UnityEngine;

public class TutorialSwap : MonoBehaviour
{
	public GameObject mouse;
	public GameObject gamepad;
	private void Start()
	{
	}
	private void Update()
	{
		if (GUIManager.usingController)
		{
			if (!gamepad.activeSelf)
			{
				gamepad.SetActive(true);
			}
			if (mouse.activeSelf)
			{
				mouse.SetActive(false);
				return;
			}
		}
		else
		{
			if (gamepad.activeSelf)
			{
				gamepad.SetActive(false);
			}
			if (!mouse.activeSelf)
			{
				mouse.SetActive(true);
				return;
			}
		}
	}
}
