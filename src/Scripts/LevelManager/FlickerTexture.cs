/*
 * Toggles this object's SpriteRenderer on and off, waiting a fresh random span between minTime and
 * maxTime after each toggle. The first toggle happens on the first frame because time starts at
 * zero.
 */
using UnityEngine;

public class FlickerTexture : MonoBehaviour {
	
	private SpriteRenderer toFlicker;
	public float minTime;
	public float maxTime;
	
	private float time;
	private float timer;
	
	void Start () {
		toFlicker = gameObject.GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;

		if (timer > time) {
			time = Random.Range(minTime,maxTime);
			timer = 0;
			if (toFlicker.enabled == true){
				toFlicker.enabled = false;
			}else{
				toFlicker.enabled = true;
			}
		}
	}
}
