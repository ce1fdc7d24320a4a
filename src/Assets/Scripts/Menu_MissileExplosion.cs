/*
 * Animates a menu explosion that starts at scale 0.25, grows to a random size of 1, 2 or 3,
 * shrinks back and then destroys itself.
 */
using UnityEngine;

public class Menu_MissileExplosion : MonoBehaviour {
	# region Variables
	public float explodeSpeed = .014f;
	GameObject explosion;
	bool grow = true;
	int randomSize;
	# endregion
	
	// Use this for initialization
	void Start () {
		explosion = transform.gameObject;
		
		explosion.transform.localScale = new Vector3(.25f, .25f, .25f);
		
		randomSize = UnityEngine.Random.Range(1, 4);
		
		// Larger explosions grow faster: with size 2 and scaler 1 the step is 0.028, so reaching 2
		// takes 63 steps.
		explodeSpeed *= randomSize;
	}
	
	void Update () {
		if(grow) {
			if(explosion.transform.localScale.x < randomSize) {
				explosion.transform.localScale += new Vector3(explodeSpeed * GUIManager.scaler, explodeSpeed * GUIManager.scaler, explodeSpeed * GUIManager.scaler);
			}
			else {
				grow = false;
			}
		}
		else {
			if(explosion.transform.localScale.x > 0) {
				explosion.transform.localScale -= new Vector3(explodeSpeed * GUIManager.scaler, explodeSpeed * GUIManager.scaler, explodeSpeed * GUIManager.scaler);
			}
			else {
				Destroy(explosion);
			}
		}
	}
	
	void OnTriggerEnter(Collider other) { }
}
