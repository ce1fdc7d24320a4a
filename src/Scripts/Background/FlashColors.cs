/*
 * Every changeTimer2 seconds, picks a random entry of colors as the target. Each frame, the
 * SpriteRenderer colour moves 15% of the remaining way toward that target, giving a
 * frame-rate-dependent drift between random colours.
 */
using UnityEngine;

public class FlashColors : MonoBehaviour {
	public Color[] colors;
	public Color currentColor;
	public float changeTimer2 = 0.15f;
	private Transform objectToFlash;
	private float changeTimer;

	void Start(){
		objectToFlash = gameObject.transform;
		currentColor = colors[Random.Range(0,colors.Length)];
	}
	
	void Update () {
		changeTimer += Time.deltaTime;

		objectToFlash.GetComponent<SpriteRenderer>().color = Color.Lerp(objectToFlash.GetComponent<SpriteRenderer>().color, currentColor, 0.15f);

		if (changeTimer > changeTimer2) {
			currentColor = colors[Random.Range(0,colors.Length)];
			changeTimer = 0;
		}

	}
}
