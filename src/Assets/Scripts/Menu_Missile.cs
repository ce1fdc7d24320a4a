/*
 * Drives one decorative missile across the menu screen. Start picks random start and end points
 * within GUIManager's enemy bounds, a speed and a fuse, then turns the sprite along its path.
 * Update moves the missile toward target each frame. When the fuse runs out, it passes a height
 * limit or it touches a Target trigger, it spawns an explosion, lets the trail fade on its own and
 * destroys the missile's parent. Every such missile is removed once Gameplay.gameOn is true.
 */
using UnityEngine;
using System;

public class Menu_Missile : MonoBehaviour {
	# region Variables
	GameObject missile;
	float missileSpeed;
	public GameObject target;
	public GameObject enemyMissileExplode;
	public GameObject trail;
	public GameObject trailParticle;
	/// <summary>
	/// When false the missile flies from top to bottom; when true, from bottom to top.
	/// </summary>
	public bool isBlue;
	float timer;
	# endregion
	
	// Use this for initialization
	void Start () {
		missile = transform.gameObject;
		
		if(!isBlue) {
			missile.transform.position = new Vector3(UnityEngine.Random.Range(GUIManager.enemiesBounds_Left, GUIManager.enemiesBounds_Right), 4.25f, 0);
			target.transform.position = new Vector3(UnityEngine.Random.Range(GUIManager.enemiesBounds_Left, GUIManager.enemiesBounds_Right), -4.25f, 0);
		}
		else {
			target.transform.position = new Vector3(UnityEngine.Random.Range(GUIManager.enemiesBounds_Left, GUIManager.enemiesBounds_Right), 4.25f, 0);
			missile.transform.position = new Vector3(UnityEngine.Random.Range(GUIManager.enemiesBounds_Left, GUIManager.enemiesBounds_Right), -4.25f, 0);
		}
		
		// Scales the gameplay enemy speed by a random factor between 1.5 and 4.0.
		missileSpeed = Gameplay.enemyMissileSpeed * UnityEngine.Random.Range(1.5f, 4.0f);
		// The int overload excludes its upper bound, so the fuse is a whole number of seconds from
		// 1 to 9.
		timer = UnityEngine.Random.Range(1, 10);
		
		// This is the vector from target back to missile, and its angle rotates the sprite about
		// z. For example, a missile at (0, 4.25) and a target at (0, -4.25) give (0, 8.5) and 90
		// degrees. Equal points leave the rotation unchanged.
		Vector3 _direction = (missile.transform.position - target.transform.position);
        if (_direction != Vector3.zero)
        {
            float _angle = Mathf.Atan2(_direction.y, _direction.x) * Mathf.Rad2Deg;
            transform.rotation = Quaternion.AngleAxis(_angle, Vector3.forward);
        }
	}
	
	void Update() {
		if(Gameplay.gameOn) {
			// Destroy takes effect at the end of the frame, so the rest of Update still runs this
			// frame.
			Destroy(missile.transform.parent.gameObject);
		}
		
		timer -= Time.deltaTime;
		
		if(!isBlue) {
			// The limit uses localPosition, so -3.7 is measured in the parent's space. Past it the
			// missile explodes at once; above it, it explodes only when the fuse reaches zero.
			if(missile.transform.localPosition.y > -3.7f) {
				if(timer <= 0) {
					Instantiate(enemyMissileExplode, missile.transform.position, missile.transform.rotation);
					// Enabling the fade and detaching the trail before the parent is destroyed
					// lets the trail outlive the missile.
					trail.GetComponent<FadeTrailThenDestroy>().enabled = true;
					if(trailParticle.gameObject != null)
						trailParticle.GetComponent<ParticleSystem>().Stop();
					
					trail.transform.parent = null;
					Destroy(missile.transform.parent.gameObject);
				}
			}
			else {
				Instantiate(enemyMissileExplode, missile.transform.position, missile.transform.rotation);
				trail.GetComponent<FadeTrailThenDestroy>().enabled = true;
				if(trailParticle.gameObject != null)
					trailParticle.GetComponent<ParticleSystem>().Stop();
				
				trail.transform.parent = null;
				Destroy(missile.transform.parent.gameObject);
			}
		}
		else {
			// Mirrors the downward branch for upward flight, with 3.7 as the limit.
			if(missile.transform.localPosition.y < 3.7f) {
				if(timer <= 0) {
					Instantiate(enemyMissileExplode, missile.transform.position, missile.transform.rotation);
					trail.GetComponent<FadeTrailThenDestroy>().enabled = true;
					if(trailParticle.gameObject != null)
						trailParticle.GetComponent<ParticleSystem>().Stop();
					
					trail.transform.parent = null;
					Destroy(missile.transform.parent.gameObject);
				}
			}
			else {
				Instantiate(enemyMissileExplode, missile.transform.position, missile.transform.rotation);
				trail.GetComponent<FadeTrailThenDestroy>().enabled = true;
				if(trailParticle.gameObject != null)
					trailParticle.GetComponent<ParticleSystem>().Stop();
				
				trail.transform.parent = null;
				Destroy(missile.transform.parent.gameObject);
			}
		}
		// The step is missileSpeed times GUIManager.scaler per frame, not per second, and
		// MoveTowards never moves past the target.
		missile.transform.position = Vector3.MoveTowards(missile.transform.position, target.transform.position, missileSpeed * GUIManager.scaler);
	}
	
	/// <summary>
	/// Uses the 3D trigger callback; a collider tagged Target ends the missile the same way the
	/// fuse does.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag == "Target") {
			Instantiate(enemyMissileExplode, missile.transform.position, missile.transform.rotation);
			trail.GetComponent<FadeTrailThenDestroy>().enabled = true;
			if(trailParticle.gameObject != null)
				trailParticle.GetComponent<ParticleSystem>().Stop();
			
			trail.transform.parent = null;
			Destroy(missile.transform.parent.gameObject);
		}
	}
}
