/*
 * Spins the object about z at 60 times speed degrees per second; speed 2 gives 120 degrees per
 * second.
 */
using UnityEngine;

public class SimpleRotate : MonoBehaviour {
	public float speed;

	void Start () {
	
	}
	
	void Update () {
		gameObject.transform.Rotate (0, 0, speed * Time.deltaTime * 60f);
	}
}
