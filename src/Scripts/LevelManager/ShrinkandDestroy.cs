/*
 * Shrinks this object's local scale to zero over about timeToShrink seconds, on one axis, several
 * axes or all three. Start derives a single speed. Each Update subtracts speed times the frame
 * time, capped at what remains so the scale stops at exactly zero, and clears shrink when a chosen
 * axis reaches zero.
 */
using UnityEngine;

public class ShrinkandDestroy : MonoBehaviour {
	public float timeToShrink = 5f;
	GameObject thingToShrink;

	bool shrink;
	float speed; 
	public bool shrinkOnX;
	public bool shrinkOnY;
    public bool shrinkOnZ;
    public bool shrinkOnAll = true;
	// Use this for initialization
	void Start () {
		thingToShrink = gameObject;

		// Each enabled flag overwrites speed, so the last set flag in the order X, Y, Z, All
		// decides it; shrinkOnAll defaults to true and wins unless cleared.
		if (shrinkOnX == true) {
			speed = thingToShrink.transform.localScale.x / timeToShrink ;
		}
		if (shrinkOnY == true) {
			speed = thingToShrink.transform.localScale.y / timeToShrink ;
		}
		if (shrinkOnZ == true) {
			speed = thingToShrink.transform.localScale.z / timeToShrink ;
		}
        if (shrinkOnAll == true) {
            // Example: an x scale of 2 and a timeToShrink of 5 give a speed of 0.4 per second.
            speed = thingToShrink.transform.localScale.x / timeToShrink;
        }
        shrink = true;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (shrink == true) {
			if (shrinkOnX == true){
				if (thingToShrink.transform.localScale.x > 0) {
					thingToShrink.transform.localScale -= new Vector3 (Mathf.Min(speed*Time.deltaTime, thingToShrink.transform.localScale.x), 0, 0);
				} else {
					shrink = false;
				}
			}
			if (shrinkOnY == true){
				if (thingToShrink.transform.localScale.y > 0) {
					thingToShrink.transform.localScale -= new Vector3 (0, Mathf.Min(speed*Time.deltaTime, thingToShrink.transform.localScale.y), 0);
				} else {
					shrink = false;
				}
			}
			if (shrinkOnZ == true){
				if (thingToShrink.transform.localScale.z > 0) {
					thingToShrink.transform.localScale -= new Vector3 (0, 0, Mathf.Min(speed*Time.deltaTime, thingToShrink.transform.localScale.z));
				} else {
					shrink = false;
				}
			}
            if (shrinkOnAll == true) {
                if (thingToShrink.transform.localScale.x > 0) {
                    float step = Mathf.Min(speed * Time.deltaTime, thingToShrink.transform.localScale.x);
                    thingToShrink.transform.localScale -= new Vector3(step, step, step);
                }
                else {
                    shrink = false;
                }
            }
		}

	}
}
