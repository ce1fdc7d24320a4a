/*
 * Toggles this object's MeshRenderer on and off. Because time starts at zero, the first Update
 * toggles at once; after that the interval is maxTime seconds of scaled time.
 */
using UnityEngine;

public class FlickerObject : MonoBehaviour {

	private MeshRenderer toFlicker;
	public float maxTime;
	
	private float time;
	private float timer;
	
	void Start () {
		toFlicker = gameObject.GetComponent<MeshRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		
		if (timer > time) {
			time = maxTime;
			timer = 0;
			if (toFlicker.enabled == true){
				toFlicker.enabled = false;
			}else if(toFlicker.enabled == false){
				toFlicker.enabled = true;
			}
		}
	}
}
