/*
 * Moves a player missile in a straight line from a launch silo to a fixed target object, then sets
 * off an explosion there. Start picks the silo, marks it not ready in the shared Gameplay state,
 * aims the missile and sets its speed from upgrade and powerup. In controller mode without
 * auto-choose the silo comes from the left/center/right flags; in touch or auto-choose mode it is
 * the nearest ready silo. Update steps the missile each frame until it sits on the target, then
 * spawns the blast, hands off the trail and destroys the target object.
 */
using UnityEngine;

public class Player_Missile : MonoBehaviour {
	private GameObject missile;
	public GameObject target;
	public GameObject missileSilo;
	public GameObject playerMissileExplosion;
	public GameObject trail;
	public GameObject trailParticle; // Optional, remove if object spawns missing scene component
	private float missileSpeed = 0.075f;

	/// <summary>
	/// 5000 marks a silo as not ready or not available. It is larger than any real distance here,
	/// so Mathf.Min only returns it when all three silos are unavailable.
	/// </summary>
	private float siloLeftDistance = 5000f;
	private float siloCenterDistance = 5000f;
	private float siloRightDistance = 5000f;
	private float closestSilo;

	/// <summary>
	/// Read only in controller mode without auto-choose. Each true flag marks its silo used, so if
	/// several are set, all are used and the last one's position is kept.
	/// </summary>
	public bool left;
	public bool center;
	public bool right;

	// Use this for initialization
	void Start () {
		missile = this.gameObject;
		// Firing correct missiles from controller
		if (GUIManager.usingController == true && Gameplay.autoChoose == false) {
			if (left == true) {
				missile.transform.position = Gameplay.missileSiloLeft.transform.position;
				Gameplay.missileSiloLeftReady = false;
				AudioManager.Instance.PlayPlayerShoot ();
			}
			if (center == true) {
				missile.transform.position = Gameplay.missileSiloCenter.transform.position;
				Gameplay.missileSiloCenterReady = false;
				AudioManager.Instance.PlayPlayerShoot ();
			}
			if (right == true) {
				missile.transform.position = Gameplay.missileSiloRight.transform.position;
				Gameplay.missileSiloRightReady = false;
				AudioManager.Instance.PlayPlayerShoot ();
			}
		}
		// Auto-finds closest fire point to fire missiles from
		if (GUIManager.usingTouch == true || Gameplay.autoChoose) {
			if (Gameplay.target07 == true && Gameplay.missileSiloLeftReady == true) {
				siloLeftDistance = Vector3.Distance (missile.transform.position, Gameplay.missileSiloLeft.transform.position);
			} else {
				siloLeftDistance = 5000f;
			}
			if (Gameplay.target08 == true && Gameplay.missileSiloCenterReady == true) {
				siloCenterDistance = Vector3.Distance (missile.transform.position, Gameplay.missileSiloCenter.transform.position);
			} else {
				siloCenterDistance = 5000f;
			}
			if (Gameplay.target09 == true && Gameplay.missileSiloRightReady == true) {
				siloRightDistance = Vector3.Distance (missile.transform.position, Gameplay.missileSiloRight.transform.position);
			} else {
				siloRightDistance = 5000f;
			}
			// Example: left 3, center 5000 (not ready) and right 2 give 2, so the right silo
			// fires. On a tie the left branch is tested first and wins.
			closestSilo = Mathf.Min (siloLeftDistance, siloCenterDistance, siloRightDistance);
			// All three distances stayed at 5000, so no silo is ready and the target object is
			// destroyed instead of launching.
			if (closestSilo == 5000) {
				Destroy (target);
			} else if (closestSilo == siloLeftDistance && Gameplay.target07 == true) {
				missile.transform.position = Gameplay.missileSiloLeft.transform.position;
				Gameplay.missileSiloLeftReady = false;
				AudioManager.Instance.PlayPlayerShoot ();
			} else if (closestSilo == siloCenterDistance && Gameplay.target08 == true) {
				missile.transform.position = Gameplay.missileSiloCenter.transform.position;
				Gameplay.missileSiloCenterReady = false;
				AudioManager.Instance.PlayPlayerShoot ();
			} else if (closestSilo == siloRightDistance && Gameplay.target09 == true) {
				missile.transform.position = Gameplay.missileSiloRight.transform.position;
				Gameplay.missileSiloRightReady = false;
				AudioManager.Instance.PlayPlayerShoot ();
			}
		}
		// Rotating to target
		Vector3 v = missile.transform.position - target.transform.position;
		if (v != Vector3.zero) {
			float ang = Mathf.Atan2(v.y, v.x) * Mathf.Rad2Deg;
			transform.rotation = Quaternion.AngleAxis (ang, Vector3.forward);
		}
		// Upgrades for missile speed
		if (SaveManager.upSpeL == 0) {
			missileSpeed *= 1f;
		} else if (SaveManager.upSpeL == 1) {
			missileSpeed *= 1.1f;
		} else if (SaveManager.upSpeL == 2) {
			missileSpeed *= 1.2f;
		} else if (SaveManager.upSpeL == 3) {
			missileSpeed *= 1.3f;
		} else if (SaveManager.upSpeL == 4) {
			missileSpeed *= 1.4f;
		} else if (SaveManager.upSpeL == 5) {
			missileSpeed *= 1.5f;
		}
		if (Gameplay.powerup05Active) {
			missileSpeed *= 4f;
		}
	}

	void Update () {
		if (Gameplay.gameOn == false) {
			Destroy (target);
		}
		// The step is per frame, scaled by GUIManager.scaler and not by frame time. MoveTowards
		// never overshoots, so the position becomes exactly equal to the target's and the arrival
		// branch runs.
		if (missile.transform.position != target.transform.position) {
			missile.transform.position = Vector3.MoveTowards(missile.transform.position, target.transform.position, missileSpeed * GUIManager.scaler);
		} else {
			Instantiate (playerMissileExplosion, missile.transform.position, missile.transform.rotation);
			trail.gameObject.GetComponent<FadeTrailThenDestroy>().enabled = true;
			if (trailParticle != null) {
				trailParticle.gameObject.GetComponent<ParticleSystem>().Stop();
			}	
			// Unparenting keeps the trail alive, fading on its own, when its former parent is
			// destroyed.
			trail.transform.parent = null;
			AudioManager.Instance.PlayEnemyExplode ();
			Destroy (target);
		}
	}
	void OnTriggerEnter (Collider other) {}
}
