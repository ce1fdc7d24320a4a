using UnityEngine;

/// <summary>
/// One shield segment. thisShield 1–6 picks which master flag a hit clears; any other value clears
/// none.
/// </summary>
public class Player_Powerup01 : MonoBehaviour {
	public GameObject powerup01Explode;
	public int thisShield;

	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		
	}

	// Check if an enemy missile is in collider zone
	void OnTriggerEnter (Collider other) {
		// Destroy shield when hit
		if (other.gameObject.tag == "EnemyMissile" || other.gameObject.tag == "EnemyMissileExplosion") {
			Instantiate (powerup01Explode, transform.position, transform.rotation);
			// Destroy the missile that destroyed the shield
			Destroy (other.transform.parent.gameObject);
			// The segment itself is not destroyed here. The master deactivates it on its next
			// Update.
			if (thisShield == 1) {
				Player_Powerup01Master.powerup01master = false;
			} else if (thisShield == 2) {
				Player_Powerup01Master.powerup02master = false;
			} else if (thisShield == 3) {
				Player_Powerup01Master.powerup03master = false;
			} else if (thisShield == 4) {
				Player_Powerup01Master.powerup04master = false;
			} else if (thisShield == 5) {
				Player_Powerup01Master.powerup05master = false;
			} else if (thisShield == 6) {
				Player_Powerup01Master.powerup06master = false;
			}
			AudioManager.Instance.LoseShield();
		}
	}
}
