/*
 * Fades this object's material alpha from 0 up to 1, holds for waitFor seconds, then fades back to
 * 0 and stops; speed is roughly the seconds each fade takes.
 */
using UnityEngine;


public class IndicatorFade : MonoBehaviour {

	GameObject fadeMe;
	Color color;
	bool goUp = true;
	bool goDown = false;
	public float speed = 1f;
	public float waitFor = 1f;
	float waitTimer = 0f;
	bool done = false;

	void Start () {
		fadeMe = gameObject;
		color = fadeMe.GetComponent<Renderer>().material.color;
		color.a = 0f;
		fadeMe.GetComponent<Renderer>().material.color = color;
	}
	
	void Update () {
		
		if (!done) {
			// Applies last frame's alpha before changing it; the extra write when done applies the
			// final value.
			fadeMe.GetComponent<Renderer>().material.color = color;


			if (goUp) {
				if (color.a < 1) {
					color.a += Time.deltaTime / speed;
				}
				else {
					goUp = false;
				}
			}

			if ((!goUp) && (!goDown)) {
				waitTimer += Time.deltaTime;
				if (waitTimer > waitFor) {
					goDown = true;
				}
			}

			if (goDown) {
				color.a -= Time.deltaTime / speed;
			}

			if (color.a <= 0) {
				fadeMe.GetComponent<Renderer>().material.color = color;
				done = true;
			}
				
		}
	}
}
