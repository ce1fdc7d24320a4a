using UnityEngine;

/// <summary>
/// Moves one enemy missile or plane bomb towards its target object, splits some missiles after four
/// seconds, and scores hits by player or chained explosions. Destroying the parent removes
/// everything still attached to it.
/// </summary>
public class Enemy_Missile : MonoBehaviour
{
    //Setting the original missile
    GameObject missile;

    //Setting original variables
    float missileSpeed;

    //Variables for target
    public GameObject target;

    //This is the explosion and its properties
    public GameObject enemyMissileExplode;
    public GameObject enemyMissileExplodeLarge;
    public GameObject enemyMissileExplodeSmall;
    public GameObject trail;
    public GameObject trailParticle;
    public GameObject indicator;

    //For the ghost bomb
    bool splinterPossible;
    float extraMissileTimer;
    public GameObject extraMissile;
    public GameObject extraMissileParticle;

    //Bomb type
    public bool isPlaneBomb;
    public bool isLargeMissile;
    public bool isSmallMissile;
    public bool isExtraMissile;

    public ScoreExplode scoreActual;

    bool hit;

    // Use this for initialization
    void Start()
    {
        //Finding missile and setting gameobject to missile
        missile = gameObject;
        // "null" is a literal tag name, not a null reference, and it must exist in the tag list.
        // Missiles keep it while above the screen so bombers ignore them.
        missile.tag = "null";

        if (isPlaneBomb == false)
        {
            if (isExtraMissile == false)
            {
            //Setting a random x position for the missile to start at the top of the screen
            missile.transform.position = new Vector3(Random.Range(GUIManager.enemiesBounds_Left, GUIManager.enemiesBounds_Right), 4.5f, 0);
            }

        //Tagging as a splinter missile
            if (Gameplay.splitable == true && Random.Range(0, 100) > 95)
            {
                splinterPossible = true;
                Gameplay.splitable = false;
            }
        //Setting which missile the target aims for
		GameObject[] targets = GameObject.FindGameObjectsWithTag("Target");
		// With no "Target" objects the target keeps its current position. The target object itself
		// is moved, so if it were shared, every missile using it would be retargeted.
		if (targets.Length != 0) {
			target.transform.position = targets [Random.Range (0, targets.Length)].transform.position;
		}

        }

        else

            {
            //The target is below missile (for offscreen missile)
            target.transform.position = target.transform.position - new Vector3(0, 10, 0);
            }
            //Rotating the missile towards the target

            var direction = missile.transform.position - target.transform.position;
             // When missile and target coincide there is no direction, so the prefab rotation is
             // kept.
             if (direction != Vector3.zero)
             {
                var angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
                transform.rotation = Quaternion.AngleAxis(angle , Vector3.forward);
             }
             //Setting the X position for on screen indicator
             if (isExtraMissile == false && isPlaneBomb == false)
            {
            indicator.transform.position = new Vector3(missile.transform.position.x, Gameplay.topScreenBoundExact, 0);
            }

    }

    // Update is called once per frame
    void Update()
    {
        if (Gameplay.gameOn == false)
        {
            // Destroy is applied at the end of the frame, so the rest of Update still runs this
            // frame.
            Destroy(missile.transform.parent.gameObject);
        }
        //If the missile is within the bounds of the screen...
        if (missile.transform.position.y <= Gameplay.topScreenBoundExact && missile.tag != "EnemyMissile")
        {
            //Tag the missile so that bombers can destroy it
			missile.tag = "EnemyMissile";
        }

        //Setting indicator X position in Update to make indicators follow missiles
        if (isExtraMissile == false && isPlaneBomb == false && missile.tag == "null")
            {
            indicator.transform.position = new Vector3(missile.transform.position.x, Gameplay.topScreenBoundExact, 0);
            }

        //If the bomb doesn't belong to the plane..
        if (isPlaneBomb == false)
        {
         
            //Slowly increase missile speed if the player isn't lagging behind on level 07, 08 or 09
            if (Gameplay.target07 == false && Gameplay.target08 == false && Gameplay.target09 == false)
            {
            if (missileSpeed < Gameplay.enemyMissileSpeed)
            {
                missileSpeed += 0.0001f;
            }

            else
            {
                missileSpeed = Gameplay.enemyMissileSpeed;
            }
            }

        //Tick up timer until the enemy missile splinters
            if (splinterPossible == true)
            {
                extraMissileTimer += Time.deltaTime;
                // This is checked every frame while splinterPossible is true, and each branch
                // clears it, so the split happens once.
                if (extraMissileTimer > 4)
                {

                //Separates enemy missile splinter into 2
                    if (Gameplay.playerScore < 2500)
                    {
                        Instantiate(extraMissile, missile.transform.position, missile.transform.rotation);
                        Instantiate(extraMissileParticle, missile.transform.position, missile.transform.rotation);
                        AudioManager.Instance.PlaneDropBombSplit();
                        splinterPossible = false;
                    }
            //Gives the player a chance of an extra alien missile
                    if (Gameplay.playerScore >= 2500 && Gameplay.playerScore < 5000)
                    {
                        if (Random.Range(0, 100) < 75)
                        {
                            Instantiate(extraMissile, missile.transform.position, missile.transform.rotation);
                            Instantiate(extraMissileParticle, missile.transform.position, missile.transform.rotation);
                            AudioManager.Instance.PlaneDropBombSplit();
                            splinterPossible = false;

                        }

                        else
                        {
                            Instantiate(extraMissile, missile.transform.position, missile.transform.rotation);
                            Instantiate(extraMissile, missile.transform.position, missile.transform.rotation);
                            Instantiate(extraMissileParticle, missile.transform.position, missile.transform.rotation);
                            AudioManager.Instance.PlaneDropBombSplit();
                            splinterPossible = false;
                        }
                    }

            //Gives the player a greater chance for an extra alien missile
                    if (Gameplay.playerScore >= 5000)
                    {
                        if (Random.Range(0, 100) < 50)
                        {
                            Instantiate(extraMissile, missile.transform.position, missile.transform.rotation);
                            Instantiate(extraMissileParticle, missile.transform.position, missile.transform.rotation);
                            AudioManager.Instance.PlaneDropBombSplit();
                            splinterPossible = false;
                        }

                        else
                        {
                            Instantiate(extraMissile, missile.transform.position, missile.transform.rotation);
                            Instantiate(extraMissile, missile.transform.position, missile.transform.rotation);
                            Instantiate(extraMissileParticle, missile.transform.position, missile.transform.rotation);
                            AudioManager.Instance.PlaneDropBombSplit();
                            splinterPossible = false;
                        }
                    }

                }
            }
                    
        //Sets missile speeds to the current game speed and to change depending on their sizes
            if (isLargeMissile == true)
            {
                missileSpeed = Gameplay.enemyMissileSpeed * 0.65f;
            }

            else if (isSmallMissile == true)
            {
                missileSpeed = Gameplay.enemyMissileSpeed * 1.8f;
            }

            else
            {
                missileSpeed = Gameplay.enemyMissileSpeed * 1.2f;
            }

            //Moves the enemy missile
            missile.transform.position = Vector3.MoveTowards(missile.transform.position, target.transform.position, missileSpeed * GUIManager.scaler);
        }

        //If the bomb belongs to the UFO
        else
        {
            missileSpeed = Gameplay.enemyMissileSpeed * 1;
            missile.transform.position = Vector3.MoveTowards(missile.transform.position, target.transform.position, missileSpeed * GUIManager.scaler);
        }
    }

    //detects different collisions
    void OnTriggerEnter(Collider other)
    {
        // Destroy is deferred, so several triggers can arrive before the object is gone; hit stops
        // a second score or explosion.
        if (hit == false)
        {
            //Detects player missile collisions

            if (other.gameObject.tag == "PlayerMissileExplosion" || other.gameObject.tag == "PlayerPowerup02Explosion")
            {
                //If an large missile...
                if (isLargeMissile)
                {
                    //Destroy enemy missiles and instantiate special effects, score and transform the object on destroy
                    Instantiate(enemyMissileExplodeLarge, missile.transform.position, missile.transform.rotation);
                    scoreActual.scoreText = 50;
                    scoreActual.scoreSize = 0.5f;
                    Gameplay.playerScore += 50;
                    AudioManager.Instance.PlayEnemyBiggerExplode();
			        SaveManager.missilesLargeDestroyed += 1;
                    CameraShakeNew.shakeSmall = true;
                }

                //If a small missile...
                else if (isSmallMissile)
                {
                    Instantiate(enemyMissileExplodeSmall, missile.transform.position, missile.transform.rotation);
                    scoreActual.scoreText = 50;
                    scoreActual.scoreSize = 0.5f;
                    Gameplay.playerScore += 50;
                    SaveManager.missilesSmallDestroyed += 1;
                    AudioManager.Instance.PlayEnemyExplode();
                }

                //If a normal missile..
                else
                {
                    Instantiate(enemyMissileExplode, missile.transform.position, missile.transform.rotation);
                    scoreActual.scoreText = 25;
                    scoreActual.scoreSize = 0.25f;
                    Gameplay.playerScore += 25;
                    SaveManager.missilesDestroyed += 1;
                    AudioManager.Instance.PlayEnemyExplode();
                }

                //Set various transforms on the missile
                trail.GetComponent<FadeTrailThenDestroy>().enabled = true;
                if (trailParticle.gameObject != null)
                {
                    trailParticle.GetComponent<ParticleSystem>().Stop();
                }
                trail.transform.parent = null;
                scoreActual.go = true;
                scoreActual.transform.rotation = Quaternion.Euler(0, 0, 0);
                scoreActual.transform.parent = null;
                Destroy(missile.transform.parent.gameObject);
                hit = true;

            }

            //This is a multiplier

            if (other.gameObject.tag == "EnemyMissileExplosion")
            {

                //Gets a score multiplier
                int multiplier = other.GetComponent<Enemy_MissileExplosion>().multiplier;


                //If an large missile...

                if (isLargeMissile)
                {
                    //Destroy enemy missiles and instantiate special effects, score and transform the object on destroy
                    GameObject explosion = Instantiate(enemyMissileExplodeLarge, missile.transform.position, missile.transform.rotation);

                    // A multiplier of 0 marks a non-scoring explosion, as ground explosions are.
                    // It scores nothing and passes 0 on, so its chain never scores.
                    if (multiplier == 0)
                    {
                        // The new explosion's script may sit on a child, so the prefab must have
                        // one on itself or a child.
                        explosion.GetComponentInChildren<Enemy_MissileExplosion>().multiplier = 0;
                    }

                    else
                    {
                        // Each link raises the next explosion's multiplier by one. Starting from a
                        // multiplier of 2, normal missiles score 50, 75, 100 along a chain.
                        explosion.GetComponentInChildren<Enemy_MissileExplosion>().multiplier = multiplier + 1;
                        explosion.transform.parent = null;
                        scoreActual.scoreText = 50 * multiplier;
                        scoreActual.scoreSize = 0.5f * multiplier;
                        Gameplay.playerScore += 50 * multiplier;
                        SaveManager.missilesLargeDestroyed += 1;
                        CameraShakeNew.shakeSmall = true;
                    }
                }

                //If a small missile...
                else if (isSmallMissile)
                {
                    GameObject explosion = Instantiate(enemyMissileExplodeSmall, missile.transform.position, missile.transform.rotation);

                    if (multiplier == 0)
                    {
                        explosion.GetComponentInChildren<Enemy_MissileExplosion>().multiplier = 0;
                    }

                    else
                    {
                        explosion.GetComponentInChildren<Enemy_MissileExplosion>().multiplier = multiplier + 1;
                        explosion.transform.parent = null;
                        scoreActual.scoreText = 50 * multiplier;
                        scoreActual.scoreSize = 0.5f * multiplier;
                        SaveManager.missilesSmallDestroyed += 1;
                        Gameplay.playerScore += 50 * multiplier;
                    }
                }

                //If a normal missile..
                else
                {
                    GameObject explosion = Instantiate(enemyMissileExplode, missile.transform.position, missile.transform.rotation);

                    if (multiplier == 0)
                    {
                        explosion.GetComponentInChildren<Enemy_MissileExplosion>().multiplier = 0;
                    }

                    else
                    {
                        explosion.GetComponentInChildren<Enemy_MissileExplosion>().multiplier = multiplier + 1;
                        explosion.transform.parent = null;
                        scoreActual.scoreText = 25 * multiplier;
                        scoreActual.scoreSize = 0.25f * multiplier;
                        SaveManager.missilesDestroyed += 1;
                        Gameplay.playerScore += 25 * multiplier;
                    }
                }

                //Set various transforms on the missile
                trail.GetComponent<FadeTrailThenDestroy>().enabled = true;
                if (trailParticle.gameObject != null)
                {
                    trailParticle.GetComponent<ParticleSystem>().Stop();
                }
                trail.transform.parent = null;
                scoreActual.go = true;
                scoreActual.transform.rotation = Quaternion.Euler(0, 0, 0);
                scoreActual.transform.parent = null;
                Destroy(missile.transform.parent.gameObject);

                AudioManager.Instance.PlayEnemyExplode();
                hit = true;
            }

            //If the missiles collide with a target...
            if (other.gameObject.tag == "Target")
            {

                //Instantiate an object and do some other stuff
                Instantiate(enemyMissileExplode, missile.transform.position, missile.transform.rotation);
                trail.GetComponent<FadeTrailThenDestroy>().enabled = true;
                if (trailParticle.gameObject != null)
                {
                    trailParticle.GetComponent<ParticleSystem>().Stop();
                }
                trail.transform.parent = null;
                Destroy(missile.transform.parent.gameObject);
                AudioManager.Instance.PlayEnemyExplode();

                CameraShakeNew.shakeSmall = true;

                hit = true;
            }

            //If the missiles collide with the ground...
            if (other.gameObject.tag == "Ground")
            {

                //Create one more explosion
                GameObject explosion = Instantiate(enemyMissileExplodeSmall, missile.transform.position, missile.transform.rotation);
                explosion.GetComponentInChildren<Enemy_MissileExplosion>().multiplier = 0;
                explosion.transform.parent = null;
                
                trail.GetComponent<FadeTrailThenDestroy>().enabled = true;
                if (trailParticle.gameObject != null)
                {
                    trailParticle.GetComponent<ParticleSystem>().Stop();
                }
                trail.transform.parent = null;
                Destroy(missile.transform.parent.gameObject);
                AudioManager.Instance.PlayEnemyExplode();

                hit = true;
            }
        }
    }
}
