/*
 * Expands a sonic wave from 0.1 to 16 and back to zero, then destroys it. Every enemy missile the
 * wave touches is cleared for 25 points.
 */
using UnityEngine;

public class Player_Powerup02 : MonoBehaviour {
	public GameObject explosion;
	public float explodeSpeed = 0.012f;
	public GameObject enemyMissileExplode;
	public ScoreExplode scoreActual;

	bool grow = true;

	// Use this for initialization
	void Start () {
		explosion.transform.localScale = new Vector3 (0.1f, 0.1f, 0.1f);
	}

	void Update () {
		if (Gameplay.gameOn == false) {
			Destroy (explosion.transform.parent.gameObject);
		}
		// Grow the sonic wave bomb explosion, then shrink it, then destroy
		if (grow == true) {
			// At 0.012 per frame and scaler 1, growing takes about 1325 frames.
			if (explosion.transform.localScale.x < 16f) {
				explosion.transform.localScale += new Vector3 (explodeSpeed * GUIManager.scaler, explodeSpeed * GUIManager.scaler, explodeSpeed * GUIManager.scaler);
			} else {
				grow = false;
			}
		} else {
			if (explosion.transform.localScale.x > 0f) {
				explosion.transform.localScale -= new Vector3 (explodeSpeed * GUIManager.scaler, explodeSpeed * GUIManager.scaler, explodeSpeed * GUIManager.scaler);
			} else {
				Destroy (explosion);
			}
		}
	}

	// Destroy all missiles hit by explosion, 25 pts each
	void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "EnemyMissile") {
			Instantiate (enemyMissileExplode, other.transform.position, other.transform.rotation);
			// Removes the missile's parent object. A single score popup is reused: on each hit it
			// is moved to this object's local position and unparented.
			Destroy (other.transform.parent.gameObject);
			AudioManager.Instance.PlayEnemyExplode ();
			Gameplay.playerScore += 25;
			scoreActual.scoreText = 25f;
			scoreActual.scoreSize = 0.25f;
			scoreActual.go = true;
			scoreActual.transform.localPosition = transform.localPosition;
			scoreActual.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
			scoreActual.transform.parent = null;
			CameraShakeNew.shakeSmall = true;
		}
	}
}
