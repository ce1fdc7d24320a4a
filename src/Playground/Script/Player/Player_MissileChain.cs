/*
 * Drives a chain missile that seeks the nearest object tagged EnemyMissile, takes up to eight hits
 * and retargets after each one. Start and Update share FindClosestEnemy and the running distance
 * fields. A 0.1 second cooldown limits both hits and retargeting: OnTriggerStay resets it on each
 * hit and Update counts it down. When hp reaches zero, Update hands off the trail and destroys the
 * missile's parent object.
 */
using UnityEngine;

public class Player_MissileChain : MonoBehaviour {
	private GameObject missile;
	private GameObject target;
	private float missileSpeed = 0.075f;
	public GameObject missileSilo;
	public GameObject playerMissileExplosion;
	public GameObject trail;
	public GameObject trailParticle; // Optional, remove if object spawns missing scene component

	GameObject[] enemies;
	float distanceFromPlayer = 5000;
	/// <summary>
	/// Best distance found so far. It must be back at 5000 before each search, which Update does
	/// after every call; otherwise enemies farther than an earlier target would be skipped.
	/// </summary>
	float closestEnemyDistance = 5000;

	bool aimless = false;

    int hp = 8;

    /// <summary>
    /// Seconds left before another hit can count or a new target can be picked. A touching enemy
    /// keeps overlapping across frames, so without this one contact would take several hit points.
    /// </summary>
    float avoidDoubleHits = 0.1f;

    public ScoreExplode[] scoreActual;

	// Use this for initialization
	void Start () {
		missile = this.gameObject;
		FindClosestEnemy ();
	}

	/// <summary>
	/// Linear scan that keeps the nearest tagged object closer than closestEnemyDistance. If none
	/// qualifies, target keeps its current value.
	/// </summary>
	void FindClosestEnemy()
	{
		enemies = GameObject.FindGameObjectsWithTag("EnemyMissile");
		for (int i = 0; i < enemies.Length; i++) {
			distanceFromPlayer = Vector3.Distance(missile.transform.position, enemies[i].transform.position);
			if(distanceFromPlayer < closestEnemyDistance) {
				closestEnemyDistance = distanceFromPlayer;
				target = enemies [i];
			}
		}
	}

	void Update () {
		if (Gameplay.gameOn == false) {
			Destroy (missile.transform.parent.gameObject);
		}
		// Only OnTriggerStay lowers hp, and it stops at zero because it requires hp above zero.
		if (hp == 0) {
			trail.gameObject.GetComponent<FadeTrailThenDestroy>().enabled = true;
			if (trailParticle != null) {
				trailParticle.gameObject.GetComponent<ParticleSystem>().Stop();
			}
			trail.transform.parent = null;
			Destroy (missile.transform.parent.gameObject);
		}
		// Find another enemy missile if target is destroyed
		if (hp > 0) {
			avoidDoubleHits -= Time.deltaTime;

			if (target == null) {
				// No search runs while the cooldown lasts, so the missile drifts in the aimless
				// branch below.
				if (avoidDoubleHits <= 0) {
					FindClosestEnemy();
					distanceFromPlayer = 5000;
					closestEnemyDistance = 5000;	
				}

				if (target == null) {
					aimless = true;
				}
			} else {
				aimless = false;
				if (missile.transform.position != target.transform.position) {
					// Chases at twice the base per-frame speed; speed upgrades are not applied to
					// this missile.
					missile.transform.position = Vector3.MoveTowards (missile.transform.position, target.transform.position, missileSpeed * 2f * GUIManager.scaler);
				}
			}

			if (aimless == true) {
				// With no target, the missile creeps toward the world origin at a fifth of base
				// speed.
				missile.transform.position = Vector3.MoveTowards (missile.transform.position, new Vector3(0, 0, 0), (missileSpeed * 0.2f) * GUIManager.scaler);
			}
		}
	}

	void OnTriggerStay (Collider other) {
		// Explodes on contact with an enemy missile and loses one hit point
		if (other.gameObject.tag == "EnemyMissile" && hp > 0 && avoidDoubleHits <= 0) {
			Instantiate (playerMissileExplosion, missile.transform.position, missile.transform.rotation);
			AudioManager.Instance.PlayEnemyExplode ();
            // aimless lasts only until the next Update finds the target still present or picks a
            // new one.
            aimless = true;
            avoidDoubleHits = 0.1f;

            // Individual point popups using score values
            if (hp == 1) {
                scoreActual[8].scoreSize = 0.8f;
                scoreActual[8].go = true;
                scoreActual[8].transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                scoreActual[8].transform.parent = null;
            }
            if (hp == 2) {
                scoreActual[7].scoreSize = 0.7f;
                scoreActual[7].go = true;
                scoreActual[7].transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                scoreActual[7].transform.parent = null;
            }
            if (hp == 3) {
                scoreActual[6].scoreSize = 0.6f;
                scoreActual[6].go = true;
                scoreActual[6].transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                scoreActual[6].transform.parent = null;
            }
            if (hp == 4) {
                scoreActual[5].scoreSize = 0.5f;
                scoreActual[5].go = true;
                scoreActual[5].transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                scoreActual[5].transform.parent = null;
            }
            if (hp == 5) {
                scoreActual[4].scoreSize = 0.4f;
                scoreActual[4].go = true;
                scoreActual[4].transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                scoreActual[4].transform.parent = null;
            }
            if (hp == 6) {
                scoreActual[3].scoreSize = 0.3f;
                scoreActual[3].go = true;
                scoreActual[3].transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                scoreActual[3].transform.parent = null;
            }
            if (hp == 7) {
                scoreActual[2].scoreSize = 0.2f;
                scoreActual[2].go = true;
                scoreActual[2].transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                scoreActual[2].transform.parent = null;
            }
            if (hp == 8) {
                scoreActual[1].scoreSize = 0.1f;
                scoreActual[1].go = true;
                scoreActual[1].transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                scoreActual[1].transform.parent = null;
            }
			hp -= 1;
        }

    }
}
