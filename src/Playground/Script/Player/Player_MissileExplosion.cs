/*
 * Grows a player missile's blast sphere from 0.2 to a size set by the power upgrade and powerup
 * 04, then shrinks it and destroys it. Start fixes the speed and target size once, and Update
 * steps the scale every frame.
 */
using UnityEngine;

public class Player_MissileExplosion : MonoBehaviour {
	public GameObject explosion;
	public float explodeSpeed;
	public GameObject enemyMissileExplode;
	public GameObject score;

	float growTo = 1f;
	bool grow = true;

	private float explodeSpeedDefined;
	private float growToDefined;
	private float explodeSpeedDefinedP04;
	private float growToDefinedP04;

	// Use this for initialization
	void Start () {
		explosion.transform.localScale = new Vector3 (0.2f, 0.2f, 0.2f);
		// Each level adds 10% to both speed and size: level L gives a speed of 0.014 × (1 + 0.1L)
		// and a size of 1 + 0.1L. The powerup 04 values are four times the speed and 2.5 times the
		// size.
		if (SaveManager.upPowL == 0) {
			explodeSpeedDefined = 0.0140f;
			growToDefined = 1f;
			explodeSpeedDefinedP04 = 0.0560f;
			growToDefinedP04 = 2.5f;
		} else if (SaveManager.upPowL == 1) {
			explodeSpeedDefined = 0.0154f;
			growToDefined = 1.1f;
			explodeSpeedDefinedP04 = 0.0616f;
			growToDefinedP04 = 2.75f;
		} else if (SaveManager.upPowL == 2) {
			explodeSpeedDefined = 0.0168f;
			growToDefined = 1.2f;
			explodeSpeedDefinedP04 = 0.0672f;
			growToDefinedP04 = 3f;
		} else if (SaveManager.upPowL == 3) {
			explodeSpeedDefined = 0.0182f;
			growToDefined = 1.3f;
			explodeSpeedDefinedP04 = 0.0728f;
			growToDefinedP04 = 3.25f;
		} else if (SaveManager.upPowL == 4) {
			explodeSpeedDefined = 0.0196f;
			growToDefined = 1.4f;
			explodeSpeedDefinedP04 = 0.0784f;
			growToDefinedP04 = 3.5f;
		} else if (SaveManager.upPowL == 5) {
			explodeSpeedDefined = 0.0210f;
			growToDefined = 1.5f;
			explodeSpeedDefinedP04 = 0.0840f;
			growToDefinedP04 = 3.75f;
		}
		if (Gameplay.powerup04Active) {
			explodeSpeed = explodeSpeedDefinedP04;
			growTo = growToDefinedP04;
		} else {
			explodeSpeed = explodeSpeedDefined;
			growTo = growToDefined;
		}
	}

	void Update () {
		if (Gameplay.gameOn == false) {
			Destroy (explosion.transform.parent.gameObject);
		}
		if (grow == true) {
			// Only x is checked, because all three axes change by the same step. Example: level 2
			// without powerup grows from 0.2 to 1.2 in steps of 0.0168, about 60 frames at scaler
			// 1.
			if (explosion.transform.localScale.x < growTo) {
				explosion.transform.localScale += new Vector3 (explodeSpeed * GUIManager.scaler, explodeSpeed * GUIManager.scaler, explodeSpeed * GUIManager.scaler);
			} else {
				grow = false;
			}
		} else {
			// Shrinking uses the same per-frame step and stops at 0.075, not zero, before the
			// explosion object is destroyed.
			if (explosion.transform.localScale.x > 0.075f) {
				explosion.transform.localScale -= new Vector3 (explodeSpeed * GUIManager.scaler, explodeSpeed * GUIManager.scaler, explodeSpeed * GUIManager.scaler);
			} else {
				Destroy (explosion);
			}
		}
	}

	void OnTriggerEnter (Collider other) {}
}
