/*
 * Shortens the TrailRenderer's time by a fixed, scaler-adjusted amount each frame, then destroys
 * the object at zero.
 */
using UnityEngine;

public class FadeTrailThenDestroy : MonoBehaviour {
private TrailRenderer trail;
	void Start () {
        trail = gameObject.GetComponent<TrailRenderer>();
	}
	
	void Update () {
        if (trail.time > 0)
        {
            trail.time = trail.time - (0.055f * GUIManager.scaler);
        }
        else
        {
            Destroy(gameObject);
        }
	}
}
