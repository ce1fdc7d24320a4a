/*
 * Runs a powerup pickup that enters at one screen edge at a random height and drifts sideways
 * toward a target object placed at the opposite edge. Start picks the side, the speed and a
 * starting type from 1 to 5, and shows the matching child visual. Update moves the pickup each
 * frame and, every powerupTimerSwapEvery seconds, rolls a different type; types 6 to 8 can appear
 * only once the score is above 1500. A missile explosion applies the current type's effect through
 * Gameplay statics or spawned prefabs and then destroys the parent object, while reaching the
 * target removes it with no effect. Gameplay.powerupAlreadyPresent is checked in Start, so a
 * second instance removes itself.
 */
using UnityEngine;

public class Player_PowerupContainer : MonoBehaviour
{
	/// <summary>
	/// The object this component sits on; every removal destroys its parent, not this object alone.
	/// </summary>
	GameObject powerupContainer;
	/// <summary>
	/// Moved to the opposite screen bound in Start, at the pickup's own height; touching it (tag
	/// "PowerupTarget") ends the pickup's run.
	/// </summary>
	public GameObject target;
	/// <summary>
	/// Child visuals for types 1 to 8; for a type in that range, only the one matching powerupType
	/// is left active.
	/// </summary>
	public GameObject powerup01;
	public GameObject powerup02;
	public GameObject powerup03;
	public GameObject powerup04;
	public GameObject powerup05;
	public GameObject powerup06;
	public GameObject powerup07;
	public GameObject powerup08;
	/// <summary>
	/// Start sets exactly one of these; left means the pickup spawned at the left bound and moves
	/// toward +x.
	/// </summary>
	bool left;
	bool right;
	public GameObject spawnPowerup01;
	public GameObject spawnPowerup02;
	public GameObject spawnPowerup08;
	public GameObject  spawnPowerup01explosion;
	public GameObject  spawnPowerup02explosion;
	public GameObject  spawnPowerup03explosion;
	public GameObject  spawnPowerup04explosion;
	public GameObject  spawnPowerup05explosion;
	public GameObject  spawnPowerup06explosion;
	public GameObject  spawnPowerup07explosion;
	public GameObject  spawnPowerup08explosion;
	public GameObject  spawnPowerup03Background;
	public GameObject spawnPowerup04Background;
	public GameObject spawnPowerup05Background;
	public GameObject spawnPowerup06Background;
	public GameObject spawnPowerup07Background;
	/// <summary>
	/// Kept at the pickup's position; it is played on each type swap and stopped one to two seconds
	/// later.
	/// </summary>
	public ParticleSystem burst;
	/// <summary>
	/// Seconds since Start or since the last swap; it is reset only after a swap.
	/// </summary>
	float powerupTimer;
	public ScoreExplode scoreActual;
	/// <summary>
	/// Selects both the visible child and the effect applied when an explosion hits.
	/// </summary>
	int powerupType = 1;
	float screenDistance;
	/// <summary>
	/// World units per frame, not per second, so crossing time depends on frame rate.
	/// </summary>
	float speedPerFrame;
	float powerupTimerSwapEvery = 6f;
	public bool debugPower;
	[SerializeField]float timeToCrossScreen = 18f;
	public int debugType = 1;
	/// <summary>
	/// Set once an explosion has been handled, so a second overlapping explosion in the same frame,
	/// before the deferred Destroy takes effect, is ignored.
	/// </summary>
	bool hit;


	// Use this for initialization
	void Start ()
	{
		powerupContainer = this.gameObject;
	
		// A powerup is already on the field, so this one's parent is removed; Destroy takes effect
		// at the end of the frame, so the rest of Start still runs.
		if (Gameplay.powerupAlreadyPresent) 
		{
			Destroy (powerupContainer.transform.parent.gameObject);
		
		}
		else
		{
			Gameplay.powerupAlreadyPresent = true;

		}
			
		// Randomise the starting "channel" of the powerup and its target, and make the powerup tavel along this channel. 

		if(Random.Range(0,100) >= 50)
		{
			// The integer Range(0,100) returns 0 to 99, so 50 to 99 choose right and 0 to 49
			// choose left, an even split.
			right = true;
		}
		else
		{
			left = true;
		}

		if(left)
		{
			// The height is random between -1 and 3.5, and the target reuses it, so the path is
			// level.
			float randomHeight = Random.Range (3.5f, -1);
			powerupContainer.transform.position = new Vector3 (Gameplay.leftScreenBound, randomHeight, 0);
			target.transform.position = new Vector3 (Gameplay.rightScreenBound, randomHeight, 0);
		}
		if(right)
		{
			float randomHeight = Random.Range (3.5f, -1);
			powerupContainer.transform.position = new Vector3 (Gameplay.rightScreenBound, randomHeight, 0);
			target.transform.position = new Vector3 (Gameplay.leftScreenBound, randomHeight, 0);
		}

		// Find the distance from left to right screen bounds, and calculate how much the powerups must move per frame to cross this in "timeToCrossScreen" amount of seconds. 

		screenDistance = Gameplay.rightScreenBound - Gameplay.leftScreenBound;
		// Dividing by 60 turns units per second into units per frame at 60 frames a second; e.g.
		// bounds -9 and 9 give 18 units, and 18/18/60 ≈ 0.0167 units per frame.
		speedPerFrame = (screenDistance/timeToCrossScreen)/60;

		//set powerup when not debugging, on 1-5
		if(!debugPower)
		{
			// The integer Range excludes its maximum, so this gives 1 to 5.
			powerupType = Random.Range (1,6);	// only basic powerups start on the field
		}
		//set powerup debug
		else
		{
			
			// debugType is used as it stands; a value outside 1 to 8 matches no branch below, so
			// the visuals keep their prefab state.
			powerupType = debugType;
		}


		// show the visual for the chosen powerup type

		if(powerupType == 1)
		{
			// Activate only the chosen type's visual and hide the other seven.
			powerup01.SetActive (true);
			powerup02.SetActive (false);
			powerup03.SetActive (false);
			powerup04.SetActive (false);
			powerup05.SetActive (false);
			powerup06.SetActive (false);
			powerup07.SetActive (false);
			powerup08.SetActive (false);
		}
		else if(powerupType == 2)
		{
			powerup01.SetActive (false);
			powerup02.SetActive (true);
			powerup03.SetActive (false);
			powerup04.SetActive (false);
			powerup05.SetActive (false);
			powerup06.SetActive (false);
			powerup07.SetActive (false);
			powerup08.SetActive (false);
		}
		else if(powerupType == 3)
		{
			powerup01.SetActive (false);
			powerup02.SetActive (false);
			powerup03.SetActive (true);
			powerup04.SetActive (false);
			powerup05.SetActive (false);
			powerup06.SetActive (false);
			powerup07.SetActive (false);
			powerup08.SetActive (false);
		}
		else if(powerupType == 4)
		{
			powerup01.SetActive (false);
			powerup02.SetActive (false);
			powerup03.SetActive (false);
			powerup04.SetActive (true);
			powerup05.SetActive (false);
			powerup06.SetActive (false);
			powerup07.SetActive (false);
			powerup08.SetActive (false);
		}
		else if(powerupType == 5)
		{
			powerup01.SetActive (false);
			powerup02.SetActive (false);
			powerup03.SetActive (false);
			powerup04.SetActive (false);
			powerup05.SetActive (true);
			powerup06.SetActive (false);
			powerup07.SetActive (false);
			powerup08.SetActive (false);
		}
		else if(powerupType == 6)
		{
			powerup01.SetActive (false);
			powerup02.SetActive (false);
			powerup03.SetActive (false);
			powerup04.SetActive (false);
			powerup05.SetActive (false);
			powerup06.SetActive (true);
			powerup07.SetActive (false);
			powerup08.SetActive (false);
		}
		else if(powerupType == 7)
		{
			powerup01.SetActive (false);
			powerup02.SetActive (false);
			powerup03.SetActive (false);
			powerup04.SetActive (false);
			powerup05.SetActive (false);
			powerup06.SetActive (false);
			powerup07.SetActive (true);
			powerup08.SetActive (false);
		}
		else if(powerupType == 8)
		{
			powerup01.SetActive (false);
			powerup02.SetActive (false);
			powerup03.SetActive (false);
			powerup04.SetActive (false);
			powerup05.SetActive (false);
			powerup06.SetActive (false);
			powerup07.SetActive (false);
			powerup08.SetActive (true);
		}

	}
		
	// Update is called once per frame
	void Update ()
	{
		//destroy powerup if the game is over

		if(!Gameplay.gameOn)
		{
			// The destroy is deferred, so the movement and swap code below still run this frame.
			Destroy (powerupContainer.transform.parent.gameObject);
		
		}
		// move the powerup towards either the left or right screen bound.

		if(left)
		{
			// The step is multiplied by GUIManager.scaler; a left spawn moves toward +x and a
			// right spawn toward -x.
			powerupContainer.transform.position += new Vector3(speedPerFrame * GUIManager.scaler, 0f, 0f);
		}
		if(right)
		{
			powerupContainer.transform.position -= new Vector3(speedPerFrame * GUIManager.scaler, 0f, 0f);
		}

		// Keep the swap burst on the moving pickup.
		burst.transform.position = powerupContainer.transform.position;
		powerupTimer += Time.deltaTime;
		// The burst was played at the last swap; it is stopped once the timer has passed one
		// second but not yet two.
		if(powerupTimer > 1 && powerupTimer < 2 && burst.isPlaying){
			burst.Stop();
		}
		//swap out the powerup every few seconds; higher scores allow the full set
		if(!debugPower)
		{
			// No swaps in debug mode, so the debug type stays for the whole run.
			if(powerupTimer > powerupTimerSwapEvery)
			{
				
				// Keep the previous type so a repeat roll can be changed.
				int powerupTypeStore = powerupType;

				if(Gameplay.playerScore <= 1500)
				{
					// At 1500 points or fewer, only types 1 to 5 are rolled.
					powerupType = Random.Range (1,6);
					// A repeat is bumped to the next type, wrapping 5 to 1; e.g. previous 3 and
					// roll 3 give 4, so the result stays in 1 to 5 and always differs.
					if(powerupType == powerupTypeStore)
					{
						if(powerupTypeStore == 8)
						{
							powerupType = 1;
						}
						else if(powerupTypeStore == 5)
						{
							powerupType = 1;
						}
						else
						{
							powerupType++;
						}
					}
				}
				else
				{
					// Above 1500 points, all types 1 to 8 can be rolled.
					powerupType = Random.Range (1,9);		
					// A repeat is bumped: 8 becomes 1, 5 becomes 7, and any other value goes up by
					// one (e.g. 6 becomes 7), so the new type always differs from the previous
					// one.
					if(powerupType == powerupTypeStore)
					{
						if(powerupTypeStore == 8)
						{
							powerupType = 1;
						}
						else if(powerupTypeStore == 5)
						{
							powerupType = 7;
						}
						else
						{
							powerupType++;
						}
					}
				}

				// Show the new type's visual and play the burst to mark the change.
				if(powerupType == 1)
				{
					burst.Play();
					powerup01.SetActive (true);
					powerup02.SetActive (false);
					powerup03.SetActive (false);
					powerup04.SetActive (false);
					powerup05.SetActive (false);
					powerup06.SetActive (false);
					powerup07.SetActive (false);
					powerup08.SetActive (false);
				}
				else if(powerupType == 2)
				{
					burst.Play();
					powerup01.SetActive (false);
					powerup02.SetActive (true);
					powerup03.SetActive (false);
					powerup04.SetActive (false);
					powerup05.SetActive (false);
					powerup06.SetActive (false);
					powerup07.SetActive (false);
					powerup08.SetActive (false);
				}
				else if(powerupType == 3)
				{
					burst.Play();
					powerup01.SetActive (false);
					powerup02.SetActive (false);
					powerup03.SetActive (true);
					powerup04.SetActive (false);
					powerup05.SetActive (false);
					powerup06.SetActive (false);
					powerup07.SetActive (false);
					powerup08.SetActive (false);
				}
				else if(powerupType == 4)
				{
					burst.Play();
					powerup01.SetActive (false);
					powerup02.SetActive (false);
					powerup03.SetActive (false);
					powerup04.SetActive (true);
					powerup05.SetActive (false);
					powerup06.SetActive (false);
					powerup07.SetActive (false);
					powerup08.SetActive (false);
				}
				else if(powerupType == 5)
				{
					burst.Play();
					powerup01.SetActive (false);
					powerup02.SetActive (false);
					powerup03.SetActive (false);
					powerup04.SetActive (false);
					powerup05.SetActive (true);
					powerup06.SetActive (false);
					powerup07.SetActive (false);
					powerup08.SetActive (false);
				}
				else if(powerupType == 6)
				{
					burst.Play();
					powerup01.SetActive (false);
					powerup02.SetActive (false);
					powerup03.SetActive (false);
					powerup04.SetActive (false);
					powerup05.SetActive (false);
					powerup06.SetActive (true);
					powerup07.SetActive (false);
					powerup08.SetActive (false);
				}
				else if(powerupType == 7)
				{
					burst.Play();
					powerup01.SetActive (false);
					powerup02.SetActive (false);
					powerup03.SetActive (false);
					powerup04.SetActive (false);
					powerup05.SetActive (false);
					powerup06.SetActive (false);
					powerup07.SetActive (true);
					powerup08.SetActive (false);
				}
				else if(powerupType == 8)
				{
					burst.Play();
					powerup01.SetActive (false);
					powerup02.SetActive (false);
					powerup03.SetActive (false);
					powerup04.SetActive (false);
					powerup05.SetActive (false);
					powerup06.SetActive (false);
					powerup07.SetActive (false);
					powerup08.SetActive (true);
				}

				// Reset only after a swap, so the next swap comes another powerupTimerSwapEvery
				// seconds later.
				powerupTimer = 0;


			}
		}


	}
		


	/// <summary>
	/// Handles two kinds of contact: missile explosions, which collect the powerup, and the
	/// far-side target, which removes it unused.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		//COLLISION CHECK
		//check for collision with Explosions and behave accordingly

		if(hit == false && (other.gameObject.tag == "PlayerMissileExplosion" || other.gameObject.tag == "EnemyMissileExplosion"))
		{
			// For type 1, if an object tagged "Player_Powerup01Master" exists, its refresh flag is
			// set; otherwise spawnPowerup01 is created at the origin, so this path never adds a
			// second one.
			if(powerupType == 1)
			{
				Gameplay.powerupAlreadyPresent = false;
				if(GameObject.FindWithTag("Player_Powerup01Master") != null)	// check to see if this object already exists in the scene
				{
					Player_Powerup01Master.refreshPowerup01 = true;
				}
				else	// if not then there is no controller for this powerup, instantiate it in the scene 
				{
					GameObject go = Instantiate (spawnPowerup01, new Vector3 (0, 0, 0), Quaternion.identity);
				}


				GameObject go2 = Instantiate (spawnPowerup01explosion, powerupContainer.transform.position, powerupContainer.transform.rotation);
			}
			else if(powerupType == 2)
			{
				// Type 2 spawns its prefab at the pickup's position and plays the bomb sound.
				Gameplay.powerupAlreadyPresent = false;
				GameObject go = Instantiate (spawnPowerup02, powerupContainer.transform.position, powerupContainer.transform.rotation);
				GameObject go2 = Instantiate (spawnPowerup02explosion, powerupContainer.transform.position, powerupContainer.transform.rotation);
				AudioManager.Instance.PlayPlayerBomb();
			}
			else if(powerupType == 3)
			{
				// Types 3 to 6 set their Gameplay active flag and a time of 7, spawn an explosion
				// at the pickup and a background at the origin; unlike types 1, 2 and 8, they
				// leave powerupAlreadyPresent set.
				Gameplay.powerup03Active = true;
				Gameplay.powerup03Time = 7; 
				GameObject go2 = Instantiate (spawnPowerup03explosion, powerupContainer.transform.position, powerupContainer.transform.rotation);
				GameObject go = Instantiate (spawnPowerup03Background, new Vector3(0, 0, 0), Quaternion.identity);

			}
			else if(powerupType == 4)
			{
				Gameplay.powerup04Active = true;
				Gameplay.powerup04Time = 7;
				GameObject go2 = Instantiate (spawnPowerup04explosion, powerupContainer.transform.position, powerupContainer.transform.rotation);
				GameObject go = Instantiate (spawnPowerup04Background, new Vector3(0, 0, 0), Quaternion.identity);

			}
			else if(powerupType == 5)
			{
				Gameplay.powerup05Active = true;
				Gameplay.powerup05Time = 7;
				Gameplay.powerup05MusicSlowDown = true;
				GameObject go2 = Instantiate (spawnPowerup05explosion, powerupContainer.transform.position, powerupContainer.transform.rotation);
				GameObject go = Instantiate (spawnPowerup05Background, new Vector3(0, 0, 0), Quaternion.identity);

			}
			else if(powerupType == 6)
			{
				Gameplay.powerup06Active = true;
				Gameplay.powerup06Time = 7;
				GameObject go2 = Instantiate (spawnPowerup06explosion, powerupContainer.transform.position, powerupContainer.transform.rotation);
				GameObject go = Instantiate (spawnPowerup06Background, new Vector3(0, 0, 0), Quaternion.identity);

			}
			else if(powerupType == 7)
			{
				// The current speed is saved before being quartered (e.g. 8 becomes 2), so the
				// earlier value is kept in enemyMissileSpeedStore.
				Gameplay.enemyMissileSpeedStore = Gameplay.enemyMissileSpeed;
				Gameplay.enemyMissileSpeed = Gameplay.enemyMissileSpeed/4;
				Gameplay.powerup07Active = true;
				Gameplay.powerup07Time = 7;
				Gameplay.powerup07MusicSlowDown = true;
				GameObject go2 = Instantiate (spawnPowerup07explosion, powerupContainer.transform.position, powerupContainer.transform.rotation);
				GameObject go = Instantiate (spawnPowerup07Background, new Vector3(0, 0, 0), Quaternion.identity);
			}
			else if(powerupType == 8)
			{
				// Type 8 works like type 2 but with its own prefabs and no bomb sound.
				Gameplay.powerupAlreadyPresent = false;
				GameObject go = Instantiate (spawnPowerup08, powerupContainer.transform.position, powerupContainer.transform.rotation);
				GameObject go2 = Instantiate (spawnPowerup08explosion, powerupContainer.transform.position, powerupContainer.transform.rotation);
			}
				
			// These steps run for every type; hit is set so that later explosions touching the
			// pickup before removal are ignored.
			SaveManager.powerupsObtained++;
			Destroy (powerupContainer.transform.parent.gameObject);
			hit = true;
			AudioManager.Instance.PlayPowerup();
			CameraShakeNew.shakeSmall = true;
		}

		// This check is not guarded by hit; touching the far-side target clears the shared flag
		// and removes the pickup without any effect.
		if(other.gameObject.tag == "PowerupTarget")
		{
			Gameplay.powerupAlreadyPresent = false;
			Destroy (powerupContainer.transform.parent.gameObject);
		}


	}

}
