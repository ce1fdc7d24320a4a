/*
 * Grows the text by speed times GUIManager.scaler on every axis each frame, regardless of frame
 * time. After one second it fades alpha by one unit per second, and it destroys the object once
 * alpha reaches zero.
 */
using UnityEngine;

public class TextExpandFade: MonoBehaviour {

	public Color textColor;

	GameObject toFlicker;
	public float speed;

	private float timer;
	
	void Start () {
		toFlicker = gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;

		toFlicker.transform.localScale += new Vector3(speed * GUIManager.scaler, speed * GUIManager.scaler, speed * GUIManager.scaler);

		if (timer > 1f) {
			textColor.a -= Time.deltaTime;
			toFlicker.GetComponent<TextMesh>().color = textColor;
		}

		if (textColor.a <= 0) {
			Destroy (toFlicker);
		}
	}
}
