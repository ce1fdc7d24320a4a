/*
 * Places this object once in Start. x is a fraction of the screen width, converted through the
 * main camera's viewport, and y is a fixed world height. Flags are checked in order, so if several
 * are set the last one wins.
 */
using UnityEngine;

public class MoveToBotRight : MonoBehaviour {
	public bool moveToBotRight;
	public bool moveToTopRight;
	public bool infiniteButtonMainMenu;
	public bool rateButtonMainMenu;
	void Start () {
		if (moveToBotRight == true) {
			// Viewport x 0.92 is 92% of the way from the left edge; only the resulting world x is
			// kept.
			transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.92f, 0, 0));
			transform.position = new Vector3 (transform.position.x, -3.2f, 0);
		}
		if (moveToTopRight == true) {
			transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.92f, 0, 0));
			transform.position = new Vector3 (transform.position.x, 3.2f, 0);
		}
		if (infiniteButtonMainMenu == true) {
			transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.875f, 0, 0));
			transform.position = new Vector3 (transform.position.x, -2.65f, 0);
		}
		if (rateButtonMainMenu == true) {
			transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.125f, 0, 0));
			transform.position = new Vector3 (transform.position.x, -2.65f, 0);
		}
	}

	void Update () {
	
	}
}
