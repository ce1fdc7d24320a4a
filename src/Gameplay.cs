using System;
using UnityEngine;


/// <summary>
/// Drives a round: input, silo recharge and rebuild, powerup timers, enemy spawning, score display
/// and the end-of-round sequence. Much of its state is static so other scripts can read and set it.
/// </summary>
public class Gameplay : MonoBehaviour {

	//Public Variables
	public static float enemyMissileSpeed = 0.01f; //higher number is faster speed of missiles
	public static float enemyMissileSpeedStore = 0.01f; //store original value for powerup use
	public static int playerScore = 0; //player score set to public incase other scripts need it.
    public static float roundTime = 0; //how many seconds have passed in this round.

    [Header("MISSILE COMMAND")]
    public TextMesh playerScoreText; //reference to first text3D numbers showing player score
	public TextMesh playerScoreTextFlash; //reference to second text3D numbers showing player score that flashes when score increases, it fades out to show effect
    public TextMesh playerLastRoundText; //reference to text3D for end round score display
    public TextMesh topScore01; //reference to text3D for top score display in main menu

    //Enemy Missile spawning
    private float enemySpawnTimeTimer = 0; //timer for increasing counter
	private float enemySpawnTimeFrequency; //frequency to wait for do specific extra check in seconds
	private float enemyMissileSpawnTimerExtra; //timer to spawn random extra missiles every second game
	private float enemyMissileSpawnTimerExtraRandomize = 3.0f; //randomize timer for extra missiles
    public GameObject enemyMissile; //reference to enemy missile prefab to spawn
    public GameObject enemyMissileTutorial; //reference to enemy missile tutorial prefab to spawn extra gameobject
    private float enemyMissileSpecialSpawnTimer = 0.0f; //timer for special missile types
	private float enemyMissileSpecialSpawnTimerRandomize; //randomize timer for special missile types
	private float enemyMissileSpecialSpawnFrequencyMax; //max value that spawn timer randomize can equal
    public GameObject[] enemyMissileSpecial; //reference to enemy missile special prefabs

    //Enemy plane spawning
    private float enemyPlaneSpawnTimer = 0.0f; //timer for plane spawn
    private float enemyPlaneSpawnTimerRandomize; //randomize timer for plane spawn
    private float enemyPlaneSpawnFrequencyMax; //max value that spawn timer randomize can equal
    public GameObject enemyPlane; //reference to enemy plane prefab

    //Enemy smart bomb spawning
    private float enemySmartBombSpawnTimer = 0.0f; //timer for smart bomb spawn
    private float enemySmartBombSpawnTimerRandomize; //randomize timer for smart bomb spawn
    private float enemySmartBombSpawnFrequencyMax; //max value that spawn timer randomize can equal
    public GameObject enemySmartBomb; //reference to enemy smart bomb prefab

    //Enemy smart plane spawning
    private float enemySmartPlaneSpawnTimer = 0.0f; //timer for smart plane spawn
    private float enemySmartPlaneSpawnTimerRandomize; //randomize timer for smart plane spawn
    private float enemySmartPlaneSpawnFrequencyMax; //max value that spawn timer randomize can equal
    public GameObject enemySmartPlane; //reference to enemy smart plane prefab

    //General Spawn Information
    public GameObject enemySpawnLocation; //reference to the top middle spawn location of enemy missiles

	//Powerup
	public GameObject powerupContainer; //reference to powerup container (that makes more than one dependant on number at end [1-5] spawn more) prefab instatiate
	private float powerupSpawnTimer = 0; //timer for spawning powerups
	private float powerupFingerDelay = 0.1f; //delay between repeated shots while the rapid fire powerup is active
	
	//Score Moving UI
	private bool scoreGetBig = false; //used in a function to determine if scale up of score UI textmesh
	private bool scoreGetSmall = false; //used in a function to determine if scale down of score UI textmesh
	private bool textFlash = false; //used in a function to determine if to flash score UI textmesh second fades out to make it look like a flash.
	private float textFlashAlpha = 0; //the actual alpha value of second scale up weird effect mentioned above.

	//Targets
	public static bool target01 = false; //city targets 01-06 alive state
	public static bool target02 = false;
	public static bool target03 = false;
	public static bool target04 = false;
	public static bool target05 = false;
	public static bool target06 = false;
	public static bool target07 = false; //left missile silo alive state
	public static bool target08 = false; //center missile silo alive state
	public static bool target09 = false; //right missile silo alive state

	//Missiles
	public GameObject[] TargetsToSpawn; //will show as array on object in Gameplay, gets spawned at start of game
    public GameObject[] dummyTargetsToSpawn;
    public GameObject missileCrosshair; //crosshair for tap/fire a missile
	public static GameObject missileSiloLeft; //will be gameobject so can be used to find location related like bounds when needed, is a local static variable to easily reference from anywhere in code
	public static GameObject missileSiloCenter; //same as above, centre silo
	public static GameObject missileSiloRight; //same as above, right silo
	public GameObject missileHoming;

	//Missile Silo Recharging
	public static float missileSiloLeftTimer = 0.0f; //recharge timer for left silo
	public static float missileSiloCenterTimer = 0.0f; //recharge timer for centre silo
	public static float missileSiloRightTimer = 0.0f; //recharge timer for right silo
	public static float missileSiloLeftRechargeRate = 1.5f; //seconds to recharge left silo
	public static float missileSiloCenterRechargeRate = 1.5f; //seconds to recharge centre silo
	public static float missileSiloRightRechargeRate = 1.5f; //seconds to recharge right silo
	public static bool missileSiloLeftReady = true; //left silo can fire
	public static bool missileSiloCenterReady = true; //centre silo can fire
	public static bool missileSiloRightReady = true; //right silo can fire

	//Rebuilding Silos
	private bool rebuildingLeftSilo = false; //is checking this then do left rebuilding
	private bool rebuildingCenterSilo = false; //is checking this then do centre rebuilding
	private bool rebuildingRightSilo = false; //is checking this then do right rebuilding
	private bool rebuildAvailable = false; //going to give player a bit free, but need time between builds so show rebuild, wait a bit, then build, then wait a bit then can be done again
	private float rebuildModifier = 1.0f; //speed of rebuilding, raised by upgrades and surviving cities
	private float rebuildWaitTimer = 5.0f; //wait time before a rebuild becomes available
    private GameObject rebuildingObject; //will be instantiated dummy silo building, will grow from ground then replaced with real one.
    public GameObject rebuildingDoneParticle; //prefab of rebuilding done particle emitter
    public ParticleSystem rebuilding07particle; //particle emitter when building silo 7 at base
    public ParticleSystem rebuilding08particle; //particle emitter when building silo 8 at base
    public ParticleSystem rebuilding09particle; //particle emitter when building silo 9 at base
    public GameObject endRoundParticle; //prefab of particle used on losing state

    //Tutorial
    public GameObject tutorialPrefab; //reference to tutorial prefab

    //Progression
    public SpriteRenderer progressionGround; //reference to main red ground
    public SpriteRenderer progressionFade; //reference to fade red ground
    public SpriteRenderer progressionGrid; //reference to grid ground
    private float progressionGroundAlpha; //percentage score divide by a hundred for each alpha value for each above

    //Pause Button
    public GameObject pauseButton; //A button for pause on Cysanex Studios Store versions and not mobile

    //General Cysanex Studios
    [Header("CYSANEX STUDIOS COMMON")]
    public GameObject mainCamera; //reference to main camera
    public GameObject GameMusicPlayer; //reference to game music player (gameobject with audio source and tunes attached).
    ////Collided
    private float collidedTimer = 0.0f; //need some time after dead for effects
    ////Arena
    public GameObject arena; //reference to game shop main object - used to show and hide for platforms that need that like windows phone
    ////EndRoundHandling
    public GameObject endRoundUIButtons; //reference to end round ui
    public GameObject endRoundScore; //reference to end round score ui
    ////InGameScore
    public GameObject inGameScore; //reference to texts to hide and show them
    ////AudioSlowMo
    private bool slowMusic = false; //slow music bool
    ////RoundEndTransitionTimer
    private float roundEndTransitionTimer = 0.0f; //timer for transitioning between end round and start round
    private bool roundendTransition = false; //used to stop round end transition multiple instances
    ////Crosshair
    public GameObject crosshair; //reference to main crosshair
    private bool ignoreForNow = false; //used to stop upgraded mass massile firing when auto choose is true
    //Xbox360 Controller
    public const string xbutton = "X Button"; //if using cysanex studio publised versions need to enable input manager here
    public const string ybutton = "Y Button"; //if using cysanex studio publised versions need to enable input manager here
    public const string bbutton = "B Button"; //if using cysanex studio publised versions need to enable input manager here
    public const string abutton = "A Button"; //if using cysanex studio publised versions need to enable input manager here

    //Screen Bounds
    public static float leftScreenBound = 0.0f;
    public static float rightScreenBound = 0.0f;
    public static float leftScreenBoundExact = 0.0f;
    public static float rightScreenBoundExact = 0.0f;
    public static float topScreenBoundExact = 0.0f;

    //Powerups
    public static bool powerupAlreadyPresent = false; //if a powerup is on screen - dont do another
    public static bool powerup03Active = false; //is active and try fire until one charged anyway, shoot faster
    public static float powerup03Time = 0.0f;
    public static bool powerup04Active = false; //is active and makes bomb spawn rate longer making the game easier
    public static float powerup04Time = 0.0f;
    public static bool powerup05Active = false; //is active and in a game with level 2 will bring guaranteed 2 missiles, mostly special enemy missiles
    public static float powerup05Time = 0.0f;
    public static bool powerup05MusicSlowDown = false;
    private static bool powerup05MusicSlowUp = false;
    public static bool powerup06Active = false; //if is active make missiles home on enemy missiles (psuedo home)
    public static float powerup06Time = 0.0f;
    public static bool powerup07Active = false; //is active and slows down the game speed for the player to handle
    public static float powerup07Time = 0.0f;
    public static bool powerup07MusicSlowDown = false;
    private static bool powerup07MusicSlowUp = false;

    //Silo Splitting other silo to fire for free and some fake point tricking
    public static bool splitable = false; //is true so now will cost you points to split, this will be made false on firing split silo for point cost, and when true fire split missiles out from left or right silo
    private float splitableTimer = 15.0f; //timer use when splitable for additional wait before being able to split
    private float splitableTimerDecline = 15.0f; //timer decline value

    //Gameplay Control
    public static bool gameOn = false; //on or off, is bool used to stop loads of checks per second at once on off state one time in each button select
	public static bool collided = false; //used when target collides with player missile and all targets are gone (and inverse of also don't show text that says get all missiles if all targets are gone already)
	public static bool doItOnce = false; //used for calls that are only needed once, like slow down music when hit
    public static bool roundStart = false;
	public static bool exitGameplayToMenuStart = false; //if true go into menu screen
	public static bool exitGameplayToMenuComplete = false; //true when exit gameplay finishes

    //Pausing
    public static bool gamePause = false; //controls stop gameplay update methods
    public static bool gameUnPause = false; //controls start gameplay update methods kinda guided by pausebutton on gui so if off and it then on then pause so not used by controls hardly at all

    //Controller Crosshair Targetting
    public static bool autoChoose = true;

	//Methods Built in
	void Start () {
	}
	
	void Update () {
		// These static flags are one-shot requests from other scripts; each is cleared right after
		// it is handled.
		if (roundStart) {
			RoundStart();
			exitGameplayToMenuComplete = false;
			roundStart = false;
		}
		if (exitGameplayToMenuStart) {
			RoundEnd();
			exitGameplayToMenuComplete = true;
			exitGameplayToMenuStart = false;
		}

		//Collided - some extra time for missile to do a final boom - me will like!
		if (collided) {
			// Runs once per round. The timer only reads exactly 0 after RoundReset, and it is
			// parked at -1 once the 1.25 s tail ends, so this block cannot fire again until the
			// next reset.
			if (collidedTimer == 0) {
				//end round shader effect fun
				Instantiate(endRoundParticle,new Vector3(0,0f,0),Quaternion.identity);

				pauseButton.SetActive(false);

				rebuildingLeftSilo = false;
				rebuildingCenterSilo = false;
				rebuildingRightSilo = false;
                rebuilding07particle.Stop();
                rebuilding08particle.Stop();
                rebuilding09particle.Stop();

                //to prevent latent touches being registered after the end round when swiping blow tut away during start of menu
                GUIManager.disableTouch = true;
				AudioManager.Instance.PlayFail ();
				gameOn = false;
				slowMusic = true;
				roundendTransition = true;
			}
			collidedTimer += Time.deltaTime;
			if (collidedTimer >= 1.25f) {
				//now reset back as using these variables to trigger gameover and sounds 
				collided = false;
				// Using -1 rather than 0 keeps the one-time setup above from rerunning if collided
				// is raised again before the next RoundReset.
				collidedTimer = -1.0f;
			}
		}

		//End Round Transition
		if (roundendTransition) {
			// The timer doubles as a step counter. Past 0.4 s it starts the close transition and
			// jumps to 5.0, so nothing happens until 5.5. From then it polls each frame for the
			// transition to report grown, ends the round and jumps to 30.0. Past 31.25 (another
			// 1.25 s) it releases the unpause and clears itself.
			roundEndTransitionTimer += Time.deltaTime;
			if (roundEndTransitionTimer > 0.4f && roundEndTransitionTimer < 5.0f) {
				TransitionSystem.startEndRoundTransition = true;
				roundEndTransitionTimer = 5.0f;
			} else if (roundEndTransitionTimer > 5.5f && roundEndTransitionTimer < 30.0f) {
				if (TransitionSystem.endRoundTransitionGrown) { //when big
					TransitionSystem.endRoundTransitionGrown = false;
					RoundEnd ();
					exitGameplayToMenuComplete = true;
					roundEndTransitionTimer = 30.0f;
				}
			} else if (roundEndTransitionTimer > 31.25f) {
				TransitionSystem.moveUnPause = true;
				roundendTransition = false;
				roundEndTransitionTimer = 0.0f;
			}
		}

        //pausecontrolinscene
        if (gamePause && !gameUnPause) {
            Time.timeScale = 0; //enable pause
			if (GameMusicPlayer.gameObject.GetComponent<AudioSource>().pitch >= 0.5) {
				// timeScale is 0 here, so the fade must use unscaledDeltaTime; scaled deltaTime
				// would be 0 and the pitch would never drop. Pitch falls 0.6 per second and stops
				// once below 0.5.
				GameMusicPlayer.gameObject.GetComponent<AudioSource>().pitch -= (0.6f * Time.unscaledDeltaTime);
			}
            if (pauseButton.activeSelf) {
                pauseButton.SetActive(false);
            }
        } else //unpause at beginning or after the unpause started.
            if (gameUnPause && !GUIManager.endRound) {
            if (GameMusicPlayer.gameObject.GetComponent<AudioSource>().pitch <= 1.0f && !powerup07Active && !powerup05Active) { //magic number
                // Time and pitch climb together at 0.4 per second of real time; from a paused
                // pitch near 0.5 that is about 1.25 s back to normal speed. With powerup 05 or 07
                // running the ramp is skipped and the else branch snaps straight to full speed.
                Time.timeScale += 0.4f * Time.unscaledDeltaTime;
				GameMusicPlayer.gameObject.GetComponent<AudioSource>().pitch += 0.4f * Time.unscaledDeltaTime;
            } else { //ok can unpause now
                pauseButton.SetActive(true);
                Time.timeScale = 1; //disable pause
				gamePause = false;
                gameUnPause = false;
            }
            
        } else if (gameUnPause && GUIManager.endRound) { //atm the ai will play on after game over
            // If the round already ended while paused, unpausing hands over to the collided
            // sequence instead of ramping back in.
            collided = true;
            Time.timeScale = 1; //disable pause
            gamePause = false;
            gameUnPause = false;
        }// end pause control in scene

        //Awake and Update Active
        if (gameOn) {
		roundTime += Time.deltaTime; //how many seconds have passed so far in round, scene, ect.
		//check here to set up timer once again as on a second play there was no music as it never got set up again, little bug was just to now slow it does not ready anything to replay from scratch.
			if (!gamePause && !powerup05MusicSlowDown && !powerup05MusicSlowUp && !powerup05Active && !powerup07MusicSlowDown && !powerup07MusicSlowUp && !powerup07Active && GameMusicPlayer.gameObject.GetComponent<AudioSource>().pitch != 1)
			{
				GameMusicPlayer.gameObject.GetComponent<AudioSource>().pitch = 1;
			}

			//Mouse/Tap
			if (!gamePause) { //so user can not shoot if in pause
				if (GUIManager.usingController) {
					if (!powerup03Active) {
						if (target07 || target08 || target09) {
							if (Input.GetButtonDown (Gameplay.abutton)) {
								autoChoose = true;
								// Marks that A handled this frame, so the X/Y/B checks below are
								// skipped; it is cleared again right after them.
								ignoreForNow = true;
								if (missileSiloLeftReady || missileSiloRightReady || missileSiloCenterReady) {
									Vector3 position = crosshair.transform.position;
									if (position.y > -3.15f) { //do not shoot if over ui at bottom
										if (powerup06Active) {
											Instantiate (missileHoming, position, Quaternion.identity);
										} else {
											//fire center
											Instantiate (missileCrosshair, position, Quaternion.identity);
										}
									}
								} else if (!missileSiloLeftReady && !missileSiloRightReady && !missileSiloCenterReady) {
									AudioManager.Instance.ShootNo ();
								}
							}
						}

						if (!ignoreForNow) {
							// GetButton is true every frame the button is held, so a held X keeps
							// firing for as long as the left silo reports ready.
							if (target07 && Input.GetButton (xbutton)) {
								autoChoose = false;
								if (missileSiloLeftReady) {
									Vector3 position = crosshair.transform.position;
									if (position.y > -3.15f) { //do not shoot if over ui at bottom
										if (powerup06Active) {
											Instantiate (missileHoming, position, Quaternion.identity).GetComponentInChildren <Player_MissileHoming> ().left = true;
										} else {
											Instantiate (missileCrosshair, position, Quaternion.identity).GetComponentInChildren <Player_Missile> ().left = true;
										}
									}
								}
							}

							if (target08 && Input.GetButton (ybutton)) {
								autoChoose = false;
								if (missileSiloCenterReady) {
									Vector3 position = crosshair.transform.position;
									if (position.y > -3.15f) { //do not shoot if over ui at bottom
										if (powerup06Active) {
											Instantiate (missileHoming, position, Quaternion.identity).GetComponentInChildren <Player_MissileHoming> ().center = true;
										} else {
											Instantiate (missileCrosshair, position, Quaternion.identity).GetComponentInChildren <Player_Missile> ().center = true;
										}
									}
								}
							}

							if (target09 && Input.GetButton (bbutton)) {
								autoChoose = false;
								if (missileSiloRightReady) {
									Vector3 position = crosshair.transform.position;
									if (position.y > -3.15f) { //do not shoot if over ui at bottom
										if (powerup06Active) {
											Instantiate (missileHoming, position, Quaternion.identity).GetComponentInChildren <Player_MissileHoming> ().right = true;
										} else {
											Instantiate (missileCrosshair, position, Quaternion.identity).GetComponentInChildren <Player_Missile> ().right = true;
										}
									}
								}
							}
						}

						ignoreForNow = false;
					}
					if (powerup03Active) {
						// Rapid fire: the delay counts down on scaled time. Once spent, it allows
						// one shot check and reloads 0.1 s, so a held button tries to fire about
						// ten times a second.
						powerupFingerDelay -= Time.deltaTime;
						if (powerupFingerDelay <= 0.0f) {
							if (target07 || target08 || target09) {
								// Unlike the normal path this uses a held A and never picks the
								// homing prefab, so under powerup 03 only plain missiles are
								// fired.
								if (Input.GetButton (Gameplay.abutton)) {
									autoChoose = true;
									ignoreForNow = true;
									if (missileSiloLeftReady || missileSiloRightReady || missileSiloCenterReady) {
										Vector3 position = crosshair.transform.position;
										if (position.y > -3.15f) { //do not shoot if over ui at bottom
											Instantiate (missileCrosshair, position, Quaternion.identity);
										}
									}
								}
							}

							if (!ignoreForNow) {
								if (target07 && Input.GetButton (xbutton)) {
									if (missileSiloLeftReady) {
										Vector3 position = crosshair.transform.position;
										if (position.y > -3.15f) { //do not shoot if over ui at bottom
											Instantiate (missileCrosshair, position, Quaternion.identity).GetComponentInChildren <Player_Missile> ().left = true;
										}
									}
								}

								if (target08 && Input.GetButton (ybutton)) {
									if (missileSiloCenterReady) {
										Vector3 position = crosshair.transform.position;
										if (position.y > -3.15f) { //do not shoot if over ui at bottom
											Instantiate (missileCrosshair, position, Quaternion.identity).GetComponentInChildren <Player_Missile> ().center = true;
										}
									}
								}

								if (target09 && Input.GetButton (bbutton)) {
									if (missileSiloRightReady) {
										Vector3 position = crosshair.transform.position;
										if (position.y > -3.15f) { //do not shoot if over ui at bottom
											Instantiate (missileCrosshair, position, Quaternion.identity).GetComponentInChildren <Player_Missile> ().right = true;
										}
									}
								}
							}

							ignoreForNow = false;
							powerupFingerDelay = 0.1f;
						}
					}
				}

				if (GUIManager.usingTouch) {
					if (!powerup03Active) {
						if (target07 || target08 || target09) {
							//Tap
							if (Input.GetMouseButtonUp (0)) {
								if (missileSiloLeftReady || missileSiloRightReady || missileSiloCenterReady) {
									//missile setup start
									Vector3 clickedPosition = Input.mousePosition;
									// ScreenToWorldPoint takes z as the distance in front of the
									// camera, so the tap is placed 35 units out.
									clickedPosition.z = 35;
									Vector3 position = Camera.main.ScreenToWorldPoint (clickedPosition);
									if (position.y > -3.15f) { //do not shoot if over ui at bottom
										if (powerup06Active) {
											Instantiate (missileHoming, position, Quaternion.identity);
										} else {
											//fire center
											Instantiate (missileCrosshair, position, Quaternion.identity);
										}
									}
								} else if (!missileSiloLeftReady && !missileSiloRightReady && !missileSiloCenterReady) {
									AudioManager.Instance.ShootNo ();
								}
							}
						}
					}
					if (powerup03Active) {
						powerupFingerDelay -= Time.deltaTime;
						if (powerupFingerDelay <= 0.0f) {
							if (target07 || target08 || target09) {
								if (Input.GetMouseButton (0)) {
									if (missileSiloLeftReady || missileSiloRightReady || missileSiloCenterReady) {
										//missile setup start
										Vector3 clickedPosition = Input.mousePosition;
										clickedPosition.z = 35;
										Vector3 position = Camera.main.ScreenToWorldPoint (clickedPosition);
										if (position.y > -3.15f) { //do not shoot if over ui at bottom
											Instantiate (missileCrosshair, position, Quaternion.identity);
										}
									}
								}
							}
							powerupFingerDelay = 0.1f;
						}
					}
				}
			} //no player controls if in pause end if

			//Collided
			if (!target01 && !target02 && !target03 && !target04 && !target05 && !target06) {
				collided = true;
			}

            // no smart targets no more missiles for a while, always let smart targets live, for free points, risk reward - goodtimes
            if (!target07 && !target08 && !target09) {
                if (rebuilding07particle.isPlaying) {
                    rebuilding07particle.Stop();
                }
                if (rebuilding08particle.isPlaying) {
                    rebuilding08particle.Stop();
                }
                if (rebuilding09particle.isPlaying) {
                    rebuilding09particle.Stop();
                }

                //player has no chance, save them some misery and get over it
                if (enemyMissileSpeed < 0.1f) {
                    if (enemySpawnTimeFrequency >= 0.75f) {
                        enemySpawnTimeFrequency -= 0.02f;
                    }
                    enemyMissileSpeed += 0.0001f; //let them speed up at least a bit (only for a twist on the standard game gameplay)
                } else {
                    enemyMissileSpeed = 0.1f;
                }
            }

            //Recharge Missiles
            if (!missileSiloLeftReady) {
				if (powerup03Active) {
					// Rapid fire recharges four times faster; with a 1.5 s rate a silo is ready
					// again after about 0.375 s.
					missileSiloLeftTimer += 4f * Time.deltaTime;
				} else {
					missileSiloLeftTimer += 1f * Time.deltaTime;
				}

				// The timer restarts from 0 once the silo is ready, so any overshoot past the rate
				// is dropped.
				if (missileSiloLeftTimer > missileSiloLeftRechargeRate) {
					missileSiloLeftReady = true;
					missileSiloLeftTimer = 0;
				}
			}

			if (!missileSiloCenterReady) {
				if (powerup03Active) {
					missileSiloCenterTimer += 4f * Time.deltaTime;
				} else {
					missileSiloCenterTimer += 1f * Time.deltaTime;
				}
				if (missileSiloCenterTimer > missileSiloCenterRechargeRate) {
					missileSiloCenterReady = true;
					missileSiloCenterTimer = 0;
				}
			}

			if (!missileSiloRightReady) {
				if (powerup03Active) {
					missileSiloRightTimer += 4f * Time.deltaTime;
				} else {
					missileSiloRightTimer += 1f * Time.deltaTime;
				}
				if (missileSiloRightTimer > missileSiloRightRechargeRate) {
					missileSiloRightReady = true;
					missileSiloRightTimer = 0;
				}
			}

			//Powerup time check
			if (powerup03Active) {
				powerup03Time -= Time.deltaTime;
				if (powerup03Time <= 0) {
					// Expiring any timed powerup also clears powerupAlreadyPresent, which lets the
					// powerup spawner place another.
					powerupAlreadyPresent = false;
					powerup03Active = false;
				}
			}
			if (powerup04Active) {
				powerup04Time -= Time.deltaTime;
				if (powerup04Time <= 0) {
					powerupAlreadyPresent = false;
					powerup04Active = false;
				}
			}
			if (powerup05Active) {
				powerup05Time -= Time.deltaTime;
				if (powerup05Time <= 0) {
					powerupAlreadyPresent = false;
					powerup05MusicSlowDown = false;
					powerup05MusicSlowUp = true;
					powerup05Active = false;
				}
			}
			// While the 05 flag is set, pitch climbs 0.25 per second up to 1.1. When 05 ends, the
			// slide-up flag brings it back down to exactly 1.
			if (powerup05MusicSlowDown && GameMusicPlayer.gameObject.GetComponent<AudioSource> ().pitch < 1.1f) {
				GameMusicPlayer.gameObject.GetComponent <AudioSource> ().pitch += 0.25f * Time.deltaTime; //magic number
			}
			if (powerup05MusicSlowUp) {
				if (GameMusicPlayer.gameObject.GetComponent <AudioSource> ().pitch > 1f) {
					GameMusicPlayer.gameObject.GetComponent <AudioSource> ().pitch -= 0.25f * Time.deltaTime; //magic number
				} else {
					GameMusicPlayer.gameObject.GetComponent <AudioSource> ().pitch = 1.0f;
					powerup05MusicSlowUp = false;
				}
			}
			if (powerup06Active) {
				powerup06Time -= Time.deltaTime;
				if (powerup06Time <= 0) {
					powerupAlreadyPresent = false;
					powerup06Active = false;
				}
			}
			if (powerup07Active) {
				powerup07Time -= Time.deltaTime;
				if (powerup07Time <= 0) {
					powerupAlreadyPresent = false;
					// Enemy speed is set back to enemyMissileSpeedStore, replacing any increase
					// made while the slow powerup ran.
					enemyMissileSpeed = enemyMissileSpeedStore;
					powerup07MusicSlowDown = false;
					powerup07MusicSlowUp = true;
					powerup07Active = false;
				}
			}
			// While the 07 flag is set, pitch drops 0.25 per second down to 0.6. It is raised back
			// to exactly 1 once 07 ends.
			if (powerup07MusicSlowDown && GameMusicPlayer.gameObject.GetComponent <AudioSource>().pitch > 0.6) {
				GameMusicPlayer.gameObject.GetComponent <AudioSource>().pitch -= 0.25f * Time.deltaTime; //magic number
			}
			if (powerup07MusicSlowUp) {
				if (GameMusicPlayer.gameObject.GetComponent <AudioSource>().pitch < 1f) {
					GameMusicPlayer.gameObject.GetComponent <AudioSource>().pitch += 0.25f * Time.deltaTime; //magic number
				} else {
					GameMusicPlayer.gameObject.GetComponent <AudioSource>().pitch = 1.0f;
					powerup07MusicSlowUp = false;
				}
			}

			//Rebuild silos - but first timer to determine then rebuild after waiting the first time from round start
			#region Rebuilding checks
			if (!rebuildAvailable) {
				if (!target07 || !target08 || !target09) {
					rebuildWaitTimer -= Time.deltaTime;
					if (rebuildWaitTimer <= 0) {
						rebuildWaitTimer = 5.00f; //used to now do the waiting between() [tries cause annoying]
						rebuildAvailable = true;
					}
				}
			}

			//stop the particle effects going for silos that are not being rebuilt
			if (!target07 && !rebuildingLeftSilo) {
				if (rebuilding07particle.isPlaying) {
					rebuilding07particle.Stop ();
				}
			}
			if (!target08 && !rebuildingCenterSilo) {
				if (rebuilding08particle.isPlaying) {
					rebuilding08particle.Stop ();
				}
			}
			if (!target09 && !rebuildingRightSilo) {
				if (rebuilding09particle.isPlaying) {
					rebuilding09particle.Stop ();
				}
			}

			if (rebuildAvailable) {
				//grab rebuild upgrade mod
				if (SaveManager.upRebL == 0) {
					rebuildModifier = 1.0f;
				} else if (SaveManager.upRebL == 1) {
					rebuildModifier = 1.5f;
				} else if (SaveManager.upRebL == 2) {
					rebuildModifier = 2.0f;
				} else if (SaveManager.upRebL == 3) {
					rebuildModifier = 2.5f;
				} else if (SaveManager.upRebL == 4) {
					rebuildModifier = 3.0f;
				} else if (SaveManager.upRebL == 5) {
					rebuildModifier = 3.5f;
				}
				//each surviving city makes silos rebuild faster
				if (target01) {
					rebuildModifier += 0.2f;
				}
				if (target02) {
					rebuildModifier += 0.2f;
				}
				if (target03) {
					rebuildModifier += 0.2f;
				}
				if (target04) {
					rebuildModifier += 0.2f;
				}
				if (target05) {
					rebuildModifier += 0.2f;
				}
				if (target06) {
					rebuildModifier += 0.2f;
				}

				// Only one silo is rebuilt at a time because there is a single rebuildingObject;
				// the centre goes first, then left, then right. The target flag is set true at
				// once so the dummy counts as standing and a hit on it can clear the flag and
				// cancel the rebuild.
				if (!rebuildingLeftSilo && !rebuildingRightSilo && !rebuildingCenterSilo) {
					if (!target08) {
						// The dummy starts 0.4 below its final height and rises until its local y
						// reaches 0.
						rebuildingObject = Instantiate (dummyTargetsToSpawn [8], new Vector3 (0, -0.4f, 0), Quaternion.identity);
						target08 = true;
						rebuildingCenterSilo = true;
					} else if (!target07) {
						rebuildingObject = Instantiate (dummyTargetsToSpawn [7], new Vector3 (0, -0.4f, 0), Quaternion.identity);
						target07 = true;
						rebuildingLeftSilo = true;
					} else if (!target09) {
						rebuildingObject = Instantiate (dummyTargetsToSpawn [9], new Vector3 (0, -0.4f, 0), Quaternion.identity);
						target09 = true;
						rebuildingRightSilo = true;
					}
				}

				//Rebuild check for center missile silo
				if (rebuildingCenterSilo) {
					// A cancelled rebuild also drops rebuildAvailable, so the next attempt waits
					// the full 5 s again.
					if (!target08) { //if hit cancel by dummy target being set to false on hit check
						rebuildAvailable = false;
						rebuilding08particle.Stop ();
						rebuildingCenterSilo = false;
					} else if (rebuildingObject.transform.localPosition.y < 0) {
						// Holding the timer at 0 and the ready flag false every frame stops the
						// recharge code above from readying the silo mid-build.
						if (missileSiloCenterTimer != 0) {
							missileSiloCenterTimer = 0; //cant shoot till it is built
						}
						if (missileSiloCenterReady) {
							missileSiloCenterReady = false; //cant shoot till it is built
						}

						if (rebuilding08particle.isStopped) {
							rebuilding08particle.Play ();
						}

						// Rise speed is modifier/100 units per second. At 2.8 that is 0.028/s, so
						// the 0.4 climb takes about 14.3 s; with no upgrade and six cities (2.2)
						// it takes about 18.2 s.
						rebuildingObject.transform.localPosition += new Vector3 (0, (rebuildModifier / 100f) * Time.deltaTime, 0); //magic number bleh speed
					} else {
						//stop particle effect for rebuild
						rebuilding08particle.Stop ();
						//dust cloud for finishing the rebuild
						Instantiate (rebuildingDoneParticle, new Vector3 (0, -3.165f, 0), Quaternion.identity);

						Destroy (rebuildingObject); //remove the dummy
						Instantiate (TargetsToSpawn [8], new Vector3 (0, 0, 0), Quaternion.identity); //bring in the real one

						AudioManager.Instance.Rebuilt ();

						missileSiloCenterTimer = 0; //magic number
						// A rebuilt silo recharges in 1.0 s whatever the upgrade level; RoundReset
						// restores the upgrade rate next round.
						missileSiloCenterRechargeRate = 1.0f;
						missileSiloCenterReady = true; //full and ready to go - cant be built when full

						target08 = true;
						rebuildAvailable = false;
						rebuildingCenterSilo = false;
					}
				}

				//Rebuild check for left missile silo
				if (rebuildingLeftSilo) {
					if (!target07) { //if hit cancel by dummy target being set to false on hit check
						rebuildAvailable = false;
						rebuilding07particle.Stop ();
						rebuildingLeftSilo = false;
					} else if (rebuildingObject.transform.localPosition.y < 0) {
						if (missileSiloLeftTimer != 0) {
							missileSiloLeftTimer = 0; //cant shoot till it is built
						}
						if (missileSiloLeftReady) {
							missileSiloLeftReady = false; //cant shoot till it is built
						}

						if (rebuilding07particle.isStopped) {
							rebuilding07particle.Play ();
						}

						rebuildingObject.transform.localPosition += new Vector3 (0, (rebuildModifier / 100f) * Time.deltaTime, 0); //magic number bleh speed
					} else {
						//stop particle effect for rebuild
						rebuilding07particle.Stop ();
						//dust cloud for finishing the rebuild
						Instantiate (rebuildingDoneParticle, new Vector3 (-4.5f, -3.165f, 0), Quaternion.identity);

						Destroy (rebuildingObject); //remove the dummy
						Instantiate (TargetsToSpawn [7], new Vector3 (0, 0, 0), Quaternion.identity); //bring in the real one

						AudioManager.Instance.Rebuilt ();

						missileSiloLeftTimer = 0; //magic number
						missileSiloLeftRechargeRate = 1.0f;
						missileSiloLeftReady = true; //full and ready to go - cant be built when full

						target07 = true;
						rebuildAvailable = false;
						rebuildingLeftSilo = false;
					}
				}

				//Rebuild check for right missile silo
				if (rebuildingRightSilo) {
					if (!target09) { //if hit cancel by dummy target being set to false on hit check
						rebuildAvailable = false;
						rebuilding09particle.Stop ();
						rebuildingRightSilo = false;
					} else if (rebuildingObject.transform.localPosition.y < 0) {
						if (missileSiloRightTimer != 0) {
							missileSiloRightTimer = 0; //cant shoot till it is built
						}
						if (missileSiloRightReady) {
							missileSiloRightReady = false; //cant shoot till it is built
						}

						if (rebuilding09particle.isStopped) {
							rebuilding09particle.Play ();
						}

						rebuildingObject.transform.localPosition += new Vector3 (0, (rebuildModifier / 100f) * Time.deltaTime, 0); //magic number bleh speed
					} else {
						//stop particle effect for rebuild
						rebuilding09particle.Stop ();
						//dust cloud for finishing the rebuild
						Instantiate (rebuildingDoneParticle, new Vector3 (4.5f, -3.165f, 0), Quaternion.identity);

						Destroy (rebuildingObject); //remove the dummy
						Instantiate (TargetsToSpawn [9], new Vector3 (0, 0, 0), Quaternion.identity); //bring in the real one

						AudioManager.Instance.Rebuilt ();

						missileSiloRightTimer = 0; //magic number
						missileSiloRightRechargeRate = 1.0f;
						missileSiloRightReady = true; //full and ready to go - cant be built when full

						target09 = true;
						rebuildAvailable = false;
						rebuildingRightSilo = false;
					}
				}
			}
			#endregion rebuilding check

			//Player Score On Screen
			#region Progression Grid and Ground UI
			progressionGroundAlpha = playerScore * 0.01f;
			if (progressionGroundAlpha < 175) { //magic numbers red and alpha value.
				progressionGround.color = new Color32 (166, 54, 56, (byte)progressionGroundAlpha);
				progressionFade.color = new Color32 (166, 54, 56, (byte)progressionGroundAlpha);
				progressionGrid.color = new Color32 (166, 54, 56, (byte)progressionGroundAlpha);
			}
			#endregion Progression Grid and Ground UI
			if (playerScore == 0) {
				// The text is left empty rather than "0" at zero score. This also means the flash
				// and pulse do not run until the first points.
				playerScoreText.text = ""; //so score is not 0 on game start - looks cooler doncha think.
				playerScoreTextFlash.text = ""; //hide the flash score
			} else {
				// The text itself records the last shown score, so any change in playerScore
				// triggers the flash, the scale pulse and an achievement check once.
				if (playerScoreText.text != playerScore.ToString ()) {
					playerScoreText.text = playerScore.ToString ();
					playerScoreTextFlash.text = playerScore.ToString (); //show the flash score
					textFlash = true;
					scoreGetBig = true;

					//Achievements
					GUIManager.achievementEndRoundCheck = true;
				}
			}

			#region Score Scale Up and Down Moving In Game UI Score
			if (scoreGetBig) {
				if (scoreGetSmall) {
					// A new score mid-shrink cancels the shrink and starts growing again from the
					// current size.
					scoreGetSmall = false;
				}
				if (inGameScore.transform.localScale.x <= 1.5f) {
					// Growth is a fixed step per frame, not per second, so the pulse is quicker at
					// higher frame rates. It grows past 1.5, snaps to 1.5, then shrinks the same
					// way back to 1.
					inGameScore.transform.localScale += new Vector3 (GUIManager.scaler / 25f, GUIManager.scaler / 25f, GUIManager.scaler / 25f); //magic numbers
				} else {
					inGameScore.transform.localScale = new Vector3 (1.5f, 1.5f, 1.5f);
					scoreGetSmall = true;
					scoreGetBig = false;
				}
			}

			if (scoreGetSmall) {
				if (inGameScore.transform.localScale.x > 1f) {
					inGameScore.transform.localScale -= new Vector3 (GUIManager.scaler / 25f, GUIManager.scaler / 25f, GUIManager.scaler / 25f); //magic numbers
				} else {
					inGameScore.transform.localScale = new Vector3 (1f, 1f, 1f);
					scoreGetSmall = false;
				}
			}

			#region second text fade out effect (flash effect)
			if (textFlash) {
				// Each score change restarts the flash at alpha 0.65. It fades at 1.5 times the
				// GUI scaler per second, so with a scaler of 1 it is gone in about 0.43 s.
				textFlashAlpha = 0.65f; //magic numbers
				textFlash = false;
			}

			if (textFlashAlpha > 0f) {
				textFlashAlpha -= Time.deltaTime * GUIManager.scaler * 1.5f; //magic numbers - moving 1.5 to stay within in game UI score fading out too move to next number tick - works like a dream now.
				playerScoreTextFlash.color = new Color (playerScoreTextFlash.color.r, playerScoreTextFlash.color.g, playerScoreTextFlash.color.b, textFlashAlpha);
			}
			#endregion second text fade out effect (flash effect)
			#endregion Score Scale Up and Get Smaller Moving In Game UI Score

			//Cheeky Splitable Every Now And Then
			if (!splitable) {
				// Counts only while splitable is false. The waits are 15 s, then 14, 13 and so on.
				// Once the decline reaches 0, splitable returns the frame after it is cleared.
				splitableTimer -= Time.deltaTime;
				if (splitableTimer <= 0) {
					if (splitableTimerDecline >= 1) {
						splitableTimerDecline--;
					}
					splitableTimer = splitableTimerDecline;
					splitable = true;
				}
			}

			//Tries to spawn new powerup from powerupContainer - uses logic from checkContainerForMany on powerupContainer to actually spawn more than one if lucky.
			powerupSpawnTimer += Time.deltaTime;
			// RoundReset starts this at 12, so the first powerup can appear after about 10 s, then
			// at most one every 22 s. The clock keeps running while one is present, so the next
			// may come as soon as the old one is cleared.
			if (powerupSpawnTimer > 22f && !powerupAlreadyPresent) { //22f = time in seconds to spawn
				Instantiate (powerupContainer, enemySpawnLocation.transform.position, Quaternion.identity);
				powerupSpawnTimer = 0;
			}

			if (powerup07Active) {
				// The time-slow powerup runs every spawn timer at a quarter speed, so a 4 s wait
				// takes 16 s.
				enemySpawnTimeTimer += Time.deltaTime / 4f;
				enemyMissileSpawnTimerExtra += Time.deltaTime / 4f;
				enemyMissileSpecialSpawnTimer += Time.deltaTime / 4f;
				enemyPlaneSpawnTimer += Time.deltaTime / 4f;
				enemySmartBombSpawnTimer += Time.deltaTime / 4f;
                enemySmartPlaneSpawnTimer += Time.deltaTime / 4f;
            } else {
				enemySpawnTimeTimer += Time.deltaTime;
				enemyMissileSpawnTimerExtra += Time.deltaTime;
				enemyMissileSpecialSpawnTimer += Time.deltaTime;
				enemyPlaneSpawnTimer += Time.deltaTime;
				enemySmartBombSpawnTimer += Time.deltaTime;
                enemySmartPlaneSpawnTimer += Time.deltaTime;
            }

            // Timers keep accumulating during a shake, so anything that fell due meanwhile spawns
            // on the first frame after the shake ends.
            if (!CameraShakeNew.shaking) { //no spawning if bombs land on over camera
                //Extra Time Spawn Regular Missiles
                if (enemyMissileSpawnTimerExtra > enemyMissileSpawnTimerExtraRandomize) {
                    Instantiate(enemyMissile, enemySpawnLocation.transform.position, Quaternion.identity); //spawn enemy missile regular type - spawn location set in editor.
                    // Float Random.Range includes both ends; each extra missile is followed by a
                    // new wait of 4 to 8 s.
                    enemyMissileSpawnTimerExtraRandomize = UnityEngine.Random.Range(4f, 8f); //used to make it random for between the two numbers - means there is no way to know when this is going to come.
                    enemyMissileSpawnTimerExtra = 0; //reset count so timer can start again and fire the missile.
                }

                //Special Timers Spawn Special Missiles
                if (enemyMissileSpecialSpawnTimer > enemyMissileSpecialSpawnTimerRandomize) {
                    if (UnityEngine.Random.Range(0,100) < 50) { //50%
                        Instantiate(enemyMissileSpecial[0], enemySpawnLocation.transform.position, Quaternion.identity);
                    } else { //50%
                        Instantiate(enemyMissileSpecial[1], enemySpawnLocation.transform.position, Quaternion.identity);
                    }
                    // The upper bound is read before it is lowered, and it drops by 1 per spawn to
                    // a floor of 10. After the first 15 s, waits are drawn from 5-20, then 5-19,
                    // and so on down to 5-10.
                    enemyMissileSpecialSpawnTimerRandomize = UnityEngine.Random.Range(5f, enemyMissileSpecialSpawnFrequencyMax);
                    if (enemyMissileSpecialSpawnFrequencyMax > 10) {
                        enemyMissileSpecialSpawnFrequencyMax--;
                    }
                    enemyMissileSpecialSpawnTimer = 0;
                }

                //Special Timers Plane
                if (enemyPlaneSpawnTimer > enemyPlaneSpawnTimerRandomize) {
                    Instantiate(enemyPlane, enemySpawnLocation.transform.position, Quaternion.identity);
                    // Same pattern: the first plane comes after 35 s. Later waits run from 8 up to
                    // a ceiling that starts at 25 and falls by 1 per plane to 15.
                    enemyPlaneSpawnTimerRandomize = UnityEngine.Random.Range(8f, enemyPlaneSpawnFrequencyMax);
                    if (enemyPlaneSpawnFrequencyMax > 15) {
                        enemyPlaneSpawnFrequencyMax--;
                    }
                    enemyPlaneSpawnTimer = 0;
                }

                //Special Timers Smart bomb
                if (enemySmartBombSpawnTimer > enemySmartBombSpawnTimerRandomize) {
                    Instantiate(enemySmartBomb, enemySpawnLocation.transform.position, Quaternion.identity);
                    // The first smart bomb comes after 75 s. Later waits run from 6 up to a
                    // ceiling that starts at 30 and falls to 20.
                    enemySmartBombSpawnTimerRandomize = UnityEngine.Random.Range(6f, enemySmartBombSpawnFrequencyMax);
                    if (enemySmartBombSpawnFrequencyMax > 20) {
                        enemySmartBombSpawnFrequencyMax--;
                    }
                    enemySmartBombSpawnTimer = 0;
                }

                //Special Timers Smart plane
                if (enemySmartPlaneSpawnTimer > enemySmartPlaneSpawnTimerRandomize) {
                    Instantiate(enemySmartPlane, enemySpawnLocation.transform.position, Quaternion.identity);
                    // The first smart plane comes after 120 s. Later waits run from 20 up to a
                    // ceiling that starts at 45 and falls to 30.
                    enemySmartPlaneSpawnTimerRandomize = UnityEngine.Random.Range(20f, enemySmartPlaneSpawnFrequencyMax);
                    if (enemySmartPlaneSpawnFrequencyMax > 30) {
                        enemySmartPlaneSpawnFrequencyMax--;
                    }
                    enemySmartPlaneSpawnTimer = 0;
                }

                //waits a small timer to spawn enemy missiles in this interval wait - get a little faster as player progresses
                if (enemySpawnTimeTimer > enemySpawnTimeFrequency) {
                    //Based wait time on player score multiple if's - make harder as score progresses
                    //score up to 250
                    if (playerScore <= 250) {
                        // Integer Random.Range excludes the upper bound, giving 0-99.
                        int lowRand = UnityEngine.Random.Range(0, 100); //spawn logic random - improves gamer experience
                        if (lowRand < 75) { //[0-74=75%]
                            Instantiate(enemyMissile, enemySpawnLocation.transform.position, Quaternion.identity); //spawn enemy missile regular type - spawn location set in editor.
                        } else if (lowRand >= 75 && lowRand < 100) { //[75-99=25%]
                            Instantiate(enemyMissile, enemySpawnLocation.transform.position, Quaternion.identity); //spawn enemy missile regular type - spawn location set in editor.
                            Instantiate(enemyMissile, enemySpawnLocation.transform.position, Quaternion.identity); //spawn enemy missile regular type - spawn location set in editor.
                        }

                        //Speed up enemies - max is a game judgement threshold mechanism
                        enemyMissileSpeed += 0.00010f; //hard code increase speed after each wait
                        enemySpawnTimeTimer = 0;
                        // In this band each wave shortens the wait by 0.0075 s; from 3.5 s it
                        // takes about 334 waves to reach 1 s. The shaving stops once the wait is
                        // under 1 s.
                        if (enemySpawnTimeFrequency >= 1f) {
                            enemySpawnTimeFrequency -= 0.0075f; //magic number decrease the frequency of wait per score level
                        }
                    }

                    //score 251 - 1000
                    if (playerScore > 250 && playerScore <= 1000) {
                        int medRand = UnityEngine.Random.Range(0, 100); //spawn logic random - improves gamer experience
                        if (medRand < 50) { //[0-49=50%]
                            Instantiate(enemyMissile, enemySpawnLocation.transform.position, Quaternion.identity); //spawn enemy missile regular type - spawn location set in editor.
                        } else if (medRand >= 50 && medRand < 98) { //[50-97=48%]
                            Instantiate(enemyMissile, enemySpawnLocation.transform.position, Quaternion.identity); //spawn enemy missile regular type - spawn location set in editor.
                            Instantiate(enemyMissile, enemySpawnLocation.transform.position, Quaternion.identity); //spawn enemy missile regular type - spawn location set in editor.
                        } else if (medRand >= 99) { //[99=1%] WOW!
                            Instantiate(enemyMissile, enemySpawnLocation.transform.position, Quaternion.identity); //spawn enemy missile regular type - spawn location set in editor.
                            Instantiate(enemyMissile, enemySpawnLocation.transform.position, Quaternion.identity); //spawn enemy missile regular type - spawn location set in editor.
                            Instantiate(enemyMissile, enemySpawnLocation.transform.position, Quaternion.identity); //spawn enemy missile regular type - spawn location set in editor.
                        }

                        //Speed up enemies - max is a game judgement threshold mechanism
                        enemyMissileSpeed += 0.00005f; //hard code increase speed after each wait
                        enemySpawnTimeTimer = 0;
                        if (enemySpawnTimeFrequency >= 1f) {
                            enemySpawnTimeFrequency -= 0.005f; //magic number decrease the frequency of wait per score level
                        }
                    }

                    //score 1001- 2500
                    if (playerScore > 1000 && playerScore <= 2500) {
                        int hardRand = UnityEngine.Random.Range(0, 100); //spawn logic random - improves gamer experience
                        if (hardRand < 25) { //[0-24=25%]
                            Instantiate(enemyMissile, enemySpawnLocation.transform.position, Quaternion.identity); //spawn enemy missile regular type - spawn location set in editor.
                        } else if (hardRand >= 25 && hardRand < 97) { //[25-96=72%]
                            Instantiate(enemyMissile, enemySpawnLocation.transform.position, Quaternion.identity); //spawn enemy missile regular type - spawn location set in editor.
                            Instantiate(enemyMissile, enemySpawnLocation.transform.position, Quaternion.identity); //spawn enemy missile regular type - spawn location set in editor.
                        } else if (hardRand >= 98) { //[98-99=2%]
                            Instantiate(enemyMissile, enemySpawnLocation.transform.position, Quaternion.identity); //spawn enemy missile regular type - spawn location set in editor.
                            Instantiate(enemyMissile, enemySpawnLocation.transform.position, Quaternion.identity); //spawn enemy missile regular type - spawn location set in editor.
                            Instantiate(enemyMissile, enemySpawnLocation.transform.position, Quaternion.identity); //spawn enemy missile regular type - spawn location set in editor.
                        }

                        //Speed up enemies - max is a game judgement threshold mechanism
                        enemyMissileSpeed += 0.00005f; //hard code increase speed after each wait
                        enemySpawnTimeTimer = 0;
                        if (enemySpawnTimeFrequency >= 1f) {
                            enemySpawnTimeFrequency -= 0.0025f; //magic number decrease the frequency of wait per score level
                        }
                    }

                    //score 2500+
                    if (playerScore > 2500) {
                        int extraHardRand = UnityEngine.Random.Range(0, 100); //spawn logic random - improves gamer experience
                        if (extraHardRand < 5) { //[0-4=5%]
                            Instantiate(enemyMissile, enemySpawnLocation.transform.position, Quaternion.identity); //spawn enemy missile regular type - spawn location set in editor.
                        } else if (extraHardRand >= 5 && extraHardRand < 93) { //[5-92=88% - now too many specials - not fair - no one gets 3 with low health silos]
                            Instantiate(enemyMissile, enemySpawnLocation.transform.position, Quaternion.identity); //spawn enemy missile regular type - spawn location set in editor.
                            Instantiate(enemyMissile, enemySpawnLocation.transform.position, Quaternion.identity); //spawn enemy missile regular type - spawn location set in editor.
                        } else if (extraHardRand >= 95 && extraHardRand < 99) { //[95-98=4%]
                            Instantiate(enemyMissile, enemySpawnLocation.transform.position, Quaternion.identity); //spawn enemy missile regular type - spawn location set in editor.
                            Instantiate(enemyMissile, enemySpawnLocation.transform.position, Quaternion.identity); //spawn enemy missile regular type - spawn location set in editor.
                            Instantiate(enemyMissile, enemySpawnLocation.transform.position, Quaternion.identity); //spawn enemy missile regular type - spawn location set in editor.
                        } else if (extraHardRand >= 99) { //[99=1%]
                            Instantiate(enemyMissile, enemySpawnLocation.transform.position, Quaternion.identity); //spawn enemy missile regular type - spawn location set in editor.
                            Instantiate(enemyMissile, enemySpawnLocation.transform.position, Quaternion.identity); //spawn enemy missile regular type - spawn location set in editor.
                            Instantiate(enemyMissile, enemySpawnLocation.transform.position, Quaternion.identity); //spawn enemy missile regular type - spawn location set in editor.
                            Instantiate(enemyMissile, enemySpawnLocation.transform.position, Quaternion.identity); //spawn enemy missile regular type - spawn location set in editor.
                        }

                        //Speed up enemies - max is a game judgement threshold mechanism
                        enemyMissileSpeed += 0.000025f; //hard code increase speed after each wait
                        enemySpawnTimeTimer = 0;
                        if (enemySpawnTimeFrequency >= 1f) {
                            // Past 2500 points the wait shrinks by only 0.000125 s per wave, so it
                            // barely changes.
                            enemySpawnTimeFrequency -= 0.000125f; //magic number decrease the frequency of wait per score level
                        }
                    }
                } //end wait timer
            } //end check for camera shake (to make sure no spawning on shake from bombs)
        } //end awake and update

        if (slowMusic) {
            // Pitch falls 1.2 per second (0.6 doubled), so from 1 it reaches 0.1 in about 0.75 s.
            // The track then stops; with music enabled, pitch is restored to 1 and musicShortGo is
            // raised.
            if (GameMusicPlayer.gameObject.GetComponent<AudioSource>().pitch > 0.1) {
                GameMusicPlayer.gameObject.GetComponent<AudioSource>().pitch -= 0.6f * Time.deltaTime * 2;
            } else {
                GameMusicPlayer.gameObject.GetComponent<AudioSource> ().Stop ();
                GameMusicPlayer.gameObject.GetComponent<AudioSource>().pitch = 0;  //full stop

                if (SaveManager.musicEnabled == 1) {
					GameMusicPlayer.gameObject.GetComponent<AudioSource> ().Stop ();
					GameMusicPlayer.gameObject.GetComponent<AudioSource> ().pitch = 1.0f;
					AudioManager.musicShortGo = true;
				}
				slowMusic = false;
			}
		}
	}
		
	//Methods Functionality
	public void RoundEnd() {
        //Stop multi touches so player can not swipe on the game over screens
        Input.multiTouchEnabled = false;
		//Set Music To Normal Pitch
		GameMusicPlayer.gameObject.GetComponent<AudioSource> ().pitch = 1;

		//Set Gameplay OFF
		gameOn = false;

        //Delete Timers (not seen but gameplay timers used to time milaseconds for several things)
        foreach (var timerGameObject in GameObject.FindGameObjectsWithTag("Timer")) {
            GameObject.Destroy(timerGameObject);
        }

        //reset crosshair menu selection
        GUIManager.gameplayMenuSelected = 3;

        //GUI
        arena.gameObject.SetActive (false); //hide the main arena, so can show store, or something else later on, like a store
        inGameScore.SetActive (false); //hide the in game score so as not confusing under new text
        endRoundScore.SetActive (true); //shot the end round score
        endRoundUIButtons.SetActive (true); //show the end round player key options

        //Reset bool powerups swerve
        powerup05MusicSlowDown = false;
		powerup05MusicSlowUp = false;
		powerup07MusicSlowDown = false;
		powerup07MusicSlowUp = false;

        //Reset global variables that get messed up.
        enemyMissileSpeed = 0.01f;
		powerupAlreadyPresent = false;

        //Logic for keeping track of things
        playerLastRoundText.text = playerScore.ToString ();
        // Totals are added before SaveData so the saved file includes this round.
        SaveManager.totalPoints += playerScore;
        SaveManager.actualTotalPoints += playerScore;

        //Achievements
        SaveManager.totalPointsEarned += playerScore;

        // The best score must be updated first, because the save, the menu text and the upload
        // below all read it.
        if (playerScore > SaveManager.bestScore) {
            SaveManager.bestScore = playerScore;
        }

        //save data on round end to ensure player does not lose points
        SaveManager.SaveData();

        topScore01.text = SaveManager.bestScore.ToString ();

        //Steam Leaderboard Score Send For Highscore Update Externally
        if (SaveManager.bestScore <= 1000000 && SteamManager.Initialized) {
            SteamManager.Leaderboards.UploadScore(Leaderboard.Highscores, SaveManager.bestScore);
        }

        //Reset all targets for next round on standby
        target01 = false;
		target02 = false;
		target03 = false;
		target04 = false;
		target05 = false;
		target06 = false;
		target07 = false;
		target08 = false;
		target09 = false;

		GUIManager.achievementEndRoundCheck = true;
	}

	/// <summary>
	/// Puts every round variable back to its starting value and spawns the targets. RoundStart
	/// calls it before gameOn is set, so Update never runs a half-reset round.
	/// </summary>
	public void RoundReset() {
        //Re-Enable touches
        Input.multiTouchEnabled = true;

		//Enable Arena
		arena.gameObject.SetActive(true); //show the main arena again
		endRoundScore.SetActive(false); //disable endround score
		endRoundUIButtons.SetActive (false); //disable end round ui buttons

		slowMusic = false; //turn off music slow down from round end
		GameMusicPlayer.gameObject.GetComponent<AudioSource>().pitch = 1; //set music pitch to normal on this path too

        ScreenBoundsDefine.screenBoundsRefresh = true;

        //reset music setting
        if (SaveManager.musicEnabled == 1) { 
			AudioManager.musicGameGo = true;
		}

		doItOnce = true;

		playerScore = 0;
		collided = false;
		collidedTimer = 0.0f;
		// The camera is recentred before RecalculateScreenBounds runs below, since the bounds are
		// read from its viewport.
		mainCamera.transform.position = new Vector3(0,0,mainCamera.transform.position.z);
		roundTime = 0;
		//transition system
		roundendTransition = false;
		roundEndTransitionTimer = 0.0f;
		playerScoreText.text = playerScore.ToString();
		inGameScore.transform.localScale = new Vector3(1f,1f,1f); //reset in-game score visuals
		enemyMissileSpeed = 0.01f; //reset missile speed
									
		target01 = true;
		target02 = true;
		target03 = true;
		target04 = true;
		target05 = true;
		target06 = true;

		target07 = true;
		target08 = true;
		target09 = true;

		powerupSpawnTimer = 12; //fire a powerup off after a bit too - figured shorter game easy to miss it maybe, or put off playing as waiting - 12 is a bit actually big wait

		//missile silo recharge reset, will be recalculated later.
		missileSiloLeftTimer = 0;
		missileSiloCenterTimer = 0;
		missileSiloRightTimer = 0;
		missileSiloLeftReady = true;
		missileSiloCenterReady = true;
		missileSiloRightReady = true;

		//missile recharge modifier
		if (SaveManager.upRelL == 0) {
			missileSiloLeftRechargeRate = 1.5f;
			missileSiloCenterRechargeRate = 1.5f;
			missileSiloRightRechargeRate = 1.5f;
		} else if (SaveManager.upRelL == 1) {
			missileSiloLeftRechargeRate = 1.4f;
			missileSiloCenterRechargeRate = 1.4f;
			missileSiloRightRechargeRate = 1.4f;
		} else if (SaveManager.upRelL == 2) {
			missileSiloLeftRechargeRate = 1.3f;
			missileSiloCenterRechargeRate = 1.3f;
			missileSiloRightRechargeRate = 1.3f;
		} else if (SaveManager.upRelL == 3) {
			missileSiloLeftRechargeRate = 1.2f;
			missileSiloCenterRechargeRate = 1.2f;
			missileSiloRightRechargeRate = 1.2f;
		} else if (SaveManager.upRelL == 4) {
			missileSiloLeftRechargeRate = 1.1f;
			missileSiloCenterRechargeRate = 1.1f;
			missileSiloRightRechargeRate = 1.1f;
		} else if (SaveManager.upRelL == 5) {
			missileSiloLeftRechargeRate = 1f;
			missileSiloCenterRechargeRate = 1f;
			missileSiloRightRechargeRate = 1f;
		}

        //Calculate screen bounds for missile limitations on screen so it can not shoot on buildings on left or right edges
        RecalculateScreenBounds();

        //Progression Visuals
        progressionGroundAlpha = 0;
        progressionGround.color = new Color32(166, 54, 56, (byte)progressionGroundAlpha); //magic numbers red and alpha value.
        progressionFade.color = new Color32(166, 54, 56, (byte)progressionGroundAlpha); //magic numbers red and alpha value.
        progressionGrid.color = new Color32(166, 54, 56, (byte)progressionGroundAlpha); //magic numbers red and alpha value.

        //PowerupsAllTheseReset
        powerup03Active = false;
		powerup03Time = 0.0f;
		powerup04Active = false;
		powerup04Time = 0.0f;
		powerup05Active = false;
		powerup05Time = 0.0f;
		powerup05MusicSlowDown = false;
		powerup05MusicSlowUp = false;
		powerup06Active = false;
		powerup06Time = 0.0f;
		powerup07Active = false;
		powerup07Time = 0.0f;
		powerup07MusicSlowDown = false;
		powerup07MusicSlowUp = false;
		powerupAlreadyPresent = false;
		rebuildModifier = 1.0f;

		//Silo Rebuilding
		rebuildingLeftSilo = false;
		rebuildingCenterSilo = false;
		rebuildingRightSilo = false;
		// The first rebuild waits 10 s; later ones use 5 s.
		rebuildWaitTimer = 10.0f;
		rebuildAvailable = false;

		//Missile Spawning
		enemySpawnTimeTimer = 0;
		enemySpawnTimeFrequency = 3.50f;

		// Starting at 2.0 against a 3.0 wait puts the first extra missile about 1 s into the
		// round.
		enemyMissileSpawnTimerExtra = 2.0f;
		enemyMissileSpawnTimerExtraRandomize = 3.0f;

		enemyMissileSpecialSpawnTimer = 0.00f;
		enemyMissileSpecialSpawnTimerRandomize = 15.00f;
		enemyMissileSpecialSpawnFrequencyMax = 20.00f;

        //Plane Spawning
        enemyPlaneSpawnTimer = 0.0f;
        enemyPlaneSpawnTimerRandomize = 35.00f;
        enemyPlaneSpawnFrequencyMax = 25.0f;

        //Smart Bomb Spawning
        enemySmartBombSpawnTimer = 0.0f;
        enemySmartBombSpawnTimerRandomize = 75.00f;
        enemySmartBombSpawnFrequencyMax = 30.0f;

        //Smart plane Spawning
        enemySmartPlaneSpawnTimer = 0.0f;
        enemySmartPlaneSpawnTimerRandomize = 120.00f;
        enemySmartPlaneSpawnFrequencyMax = 45.0f;

        //Score Moving UI
		playerScoreTextFlash.text = playerScore.ToString();
		textFlashAlpha = 0f;
		playerScoreTextFlash.color = new Color (playerScoreTextFlash.color.r, playerScoreTextFlash.color.g, playerScoreTextFlash.color.b, textFlashAlpha);
		textFlash = false;

		//Silo Splitting
		splitable = false;
		splitableTimer = 15.0f;
		splitableTimerDecline = 15.0f;
		#region Targets Instantiast to Gameplay on Round Reset
		//Instantiate Targets, skipping the first entry
		for (int i = 1; i < TargetsToSpawn.Length; i++) {
			Instantiate (TargetsToSpawn [i], new Vector3 (0f, 0f, 0f), Quaternion.identity);
		}
		#endregion

		//update missile locations before start
		missileSiloLeft = GameObject.FindGameObjectWithTag ("MissileSiloLeft");
		// These lookups come after the loop so the silos just spawned exist to be found.
		missileSiloCenter = GameObject.FindGameObjectWithTag ("MissileSiloCenter");
		missileSiloRight = GameObject.FindGameObjectWithTag ("MissileSiloRight");

		//Reset Pause
		pauseButton.SetActive (true);

		//Tutorial setup
		if (SaveManager.tutorial < 3) {
			// Shown while the saved count is below 3; the counter rises every round, so from 0 it
			// covers the first three rounds.
			Instantiate (tutorialPrefab, new Vector3 (0f, 0f, 0f), Quaternion.identity);
			Instantiate (enemyMissileTutorial, enemySpawnLocation.transform.position, Quaternion.identity); //enemy missile spawn location set in editor.

			//Stop enemy missile spawning for a while during tutorial
			enemySpawnTimeTimer = -5f;
			enemyMissileSpawnTimerExtra = -5f;
			enemyPlaneSpawnTimer = -5f;
			enemyMissileSpecialSpawnTimer = -5f;
			enemySmartBombSpawnTimer = -5f;
			enemySmartPlaneSpawnTimer = -5f;
        } else {
            // Without the tutorial, the main timer starts 3 s into its 3.5 s wait, so the first
            // wave comes after about 0.5 s.
            enemySpawnTimeTimer = 3;
        }
        SaveManager.tutorial++; //counts up till stops a 3.
        SaveManager.SaveData(); //save the tutorial count
        
    }

    /// <summary>
    /// Reads the visible world rectangle from the main camera. The Exact values are the true edges;
    /// the others are scaled by 1 + 2 × 0.1 = 1.2 about x 0, so a left edge at -5 gives a firing
    /// limit of -6.
    /// </summary>
    public static void RecalculateScreenBounds() {
        Camera camera = Camera.main;
        Vector3 bottomLeft = camera.ViewportToWorldPoint(new Vector3(0f, 0f, 0f));
        Vector3 topRight = camera.ViewportToWorldPoint(new Vector3(1f, 1f, 0f));
        float screenBorder = 0.1f; //magic number so can shoot a little past the screen edges

        leftScreenBoundExact = bottomLeft.x;
        rightScreenBoundExact = topRight.x;
        topScreenBoundExact = topRight.y;

        float sizer = 1 + 2 * screenBorder;
        leftScreenBound = sizer * bottomLeft.x; //magic number allowFireToEdges now so can shoot even under building edges e.g. 'allow edges by one'
        rightScreenBound = sizer * topRight.x;

        GUIManager.boundsRefresh = true;
    }

	/// <summary>
	/// RoundReset must run before gameOn is set, so the first gameplay frame sees fresh timers,
	/// targets and silos.
	/// </summary>
	public void RoundStart() {
		//Awake to reset variables after game has ended
		RoundReset();
		AudioManager.Instance.PlayRoundStart (); //play round start sound

		//Bring up the ui
		inGameScore.SetActive(true);

		//start gameplay updates
		gameOn = true;
	}
}
