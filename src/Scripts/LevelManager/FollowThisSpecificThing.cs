/*
 * Snaps to followThisObject's world position every frame until its own local y drops to -3.145 or
 * below, then deactivates itself.
 */
using UnityEngine;

public class FollowThisSpecificThing : MonoBehaviour {
	
	public GameObject followThisObject;

	void Start () {
	
	}

	void Update () {
		if (gameObject.transform.localPosition.y > -3.145f) {
			gameObject.transform.position = followThisObject.transform.position;
		} else {
			gameObject.SetActive(false);
		}
	}
}
