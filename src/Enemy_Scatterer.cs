/*
 * Runs a scatterer enemy that crosses the screen like Enemy_Plane, at a random height and a
 * score-dependent speed, but releases all five of its bombs in a single volley. Start chooses the
 * direction, height, opposite-side target, crossing time and volley delay. Update moves the
 * scatterer, tags it once it is inside the screen and fires the volley when the timer runs out.
 * The five spawn objects act as its payload: they are deactivated after the volley, and if it is
 * shot down first, OnTriggerEnter places a small explosion at each one still active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Enemy_Scatterer : MonoBehaviour
{
    GameObject enemyScatterer;
    public GameObject enemyScattererExplode;
    public GameObject enemyScattererExplodeSmall;
    public GameObject bombSpawn01;
    public GameObject bombSpawn02;
    public GameObject bombSpawn03;
    public GameObject bombSpawn04;
    public GameObject bombSpawn05;
    float bombSpawnTimer;
    public GameObject target;
    public GameObject bomb;
    bool left;
    bool right;
    float timeToCrossScreen = 10f;
    float timeToCrossScreenMin = 20f;

    public ScoreExplode scoreActual;

    float screenDistance;
    float speedPerFrame;
    bool hit;

    void Start()
    {
        enemyScatterer = this.gameObject;
        enemyScatterer.tag = "null";

        #region DEFINE DIRECTION

        // The int range runs 0 to 99, so each side is picked half the time.
        if (Random.Range(0, 100) >= 50)
        {
            right = true;
        }
        else
        {
            left = true;
        }

        #endregion

        #region RANDOM SCREEN ALTITUDE & TARGET

        if (left == true)
        {
            // A height between 1 and 3.5, shared by the start and the target so the path stays
            // level.
            var randomHeight = Random.Range(3.5f, 1f);
            enemyScatterer.transform.position = new Vector3(Gameplay.leftScreenBound, randomHeight, 0);
            target.transform.position = new Vector3(Gameplay.rightScreenBound, randomHeight, 0);
        }

        if (right == true)
        {
            var randomHeight = Random.Range(3.5f, 1f);
            enemyScatterer.transform.position = new Vector3(Gameplay.rightScreenBound, randomHeight, 0);
            target.transform.position = new Vector3(Gameplay.leftScreenBound, randomHeight, 0);
        }

        #endregion

        #region SPEED

        // The same tiers as the plane: a minimum of 20, 15, 10 or 5 seconds for scores below 1250,
        // below 2500, below 5000, and from 5000 up.
        if (Gameplay.playerScore < 1250)
        {
            timeToCrossScreenMin = 20;
        }
        else if (Gameplay.playerScore >= 1250 && Gameplay.playerScore < 2500)
        {
            timeToCrossScreenMin = 15;
        }
        else if (Gameplay.playerScore >= 2500 && Gameplay.playerScore < 5000)
        {
            timeToCrossScreenMin = 10;
        }
        else if (Gameplay.playerScore >= 5000)
        {
            timeToCrossScreenMin = 5;
        }

        // Any crossing time from the minimum to 25 s, turned into a step that assumes 60 frames
        // per second. For example, a 10 s crossing of a 20-unit-wide screen gives 20 / 10 / 60,
        // about 0.033 units per frame.
        timeToCrossScreen = Random.Range(timeToCrossScreenMin, 25);
        screenDistance = Gameplay.rightScreenBound - Gameplay.leftScreenBound;
        speedPerFrame = screenDistance / timeToCrossScreen / 60;

        #endregion

        #region BOMB DROPS

        // The single volley comes 2 to 5 whole seconds after Start.
        bombSpawnTimer = Random.Range(2, 6);

        #endregion

    }

    // Update is called once per frame
    void Update()
    {
        if (Gameplay.gameOn == false)
        {
            // On game over the scatterer shows its explosion before its parent is removed.
            Instantiate(enemyScattererExplode, enemyScatterer.transform.position, enemyScatterer.transform.rotation);
            Destroy(enemyScatterer.transform.parent.gameObject);
        }

        if (left == true)
        {
            // Keeps the "null" tag from Start until its x position passes the exact screen bound
            // on its entry side.
            if (enemyScatterer.transform.localPosition.x >= Gameplay.leftScreenBoundExact && enemyScatterer.tag != "EnemyMissile")
            {
                enemyScatterer.tag = "EnemyMissile";
            }
        }

        if (right == true)
        {
            if (enemyScatterer.transform.localPosition.x <= Gameplay.rightScreenBoundExact && enemyScatterer.tag != "EnemyMissile")
            {
                enemyScatterer.tag = "EnemyMissile";
            }
        }

        #region MOVE TOWARDS
        // powerup07Active slows the step to a quarter; movement is per frame, not per second.
        if (Gameplay.powerup07Active == false)
        {
            if (left == true)
            {
                enemyScatterer.transform.position = enemyScatterer.transform.position + new Vector3(speedPerFrame * GUIManager.scaler, 0, 0);
            }
            if (right == true)
            {
                enemyScatterer.transform.position = enemyScatterer.transform.position - new Vector3(speedPerFrame * GUIManager.scaler, 0, 0);
            }
        }
        else
        {
            if (left == true)
            {
                enemyScatterer.transform.position = enemyScatterer.transform.position + new Vector3((speedPerFrame / 4f) * GUIManager.scaler, 0, 0);
            }
            if (right == true)
            {
                enemyScatterer.transform.position = enemyScatterer.transform.position - new Vector3((speedPerFrame / 4f) * GUIManager.scaler, 0, 0);
            }
        }
        #endregion

#region BOMB SPAWN LOGIC

        // Gated on bombSpawn03: after the volley every spawn point is inactive, so the timer never
        // runs again and the scatterer drops bombs only once.
        if (bombSpawn03.activeSelf == true)
        {
            if (Gameplay.gameOn == true)
            {
                bombSpawnTimer = bombSpawnTimer - Time.deltaTime;

                if (bombSpawnTimer <= 0)
                {
                    // All five bombs are spawned in the same frame at each spawn point's pose,
                    // with one drop sound for the whole volley.
                    GameObject newBomb = Instantiate(bomb, bombSpawn01.transform.position, bombSpawn01.transform.rotation);
                    GameObject newBomb1 = Instantiate(bomb, bombSpawn02.transform.position, bombSpawn02.transform.rotation);
                    GameObject newBomb2 = Instantiate(bomb, bombSpawn03.transform.position, bombSpawn03.transform.rotation);
                    GameObject newBomb3 = Instantiate(bomb, bombSpawn04.transform.position, bombSpawn04.transform.rotation);
                    GameObject newBomb4 = Instantiate(bomb, bombSpawn05.transform.position, bombSpawn05.transform.rotation);
                    AudioManager.Instance.PlaneDropBombSplit();
                    bombSpawn01.SetActive(false);
                    bombSpawn02.SetActive(false);
                    bombSpawn03.SetActive(false);
                    bombSpawn04.SetActive(false);
                    bombSpawn05.SetActive(false);
                }
            }
        }
        #endregion
    }
    private void OnTriggerEnter(Collider other)
    {
        // Any of the three explosion tags destroys the scatterer; hit stops repeat handling before
        // the deferred Destroy takes effect.
        if (hit == false && (other.gameObject.tag == "PlayerMissileExplosion" || other.gameObject.tag == "PlayerPowerup02Explosion" || other.gameObject.tag == "EnemyMissileExplosion"))
        {
            Instantiate(enemyScattererExplode, enemyScatterer.transform.position, enemyScatterer.transform.rotation);
            // Small explosions appear only at spawn points that are still active, which after the
            // volley is none of them.
            if (bombSpawn01.activeSelf == true)
            {
                Instantiate(enemyScattererExplodeSmall, bombSpawn01.transform.position, bombSpawn01.transform.rotation);
            }
            if (bombSpawn02.activeSelf == true)
            {
                Instantiate(enemyScattererExplodeSmall, bombSpawn02.transform.position, bombSpawn02.transform.rotation);
            }
            if (bombSpawn03.activeSelf == true)
            {
                Instantiate(enemyScattererExplodeSmall, bombSpawn03.transform.position, bombSpawn03.transform.rotation);
            }
            if (bombSpawn04.activeSelf == true)
            {
                Instantiate(enemyScattererExplodeSmall, bombSpawn04.transform.position, bombSpawn04.transform.rotation);
            }
            if (bombSpawn05.activeSelf == true)
            {
                Instantiate(enemyScattererExplodeSmall, bombSpawn05.transform.position, bombSpawn05.transform.rotation);
            }
            Destroy(enemyScatterer.transform.parent.gameObject);
            hit = true;
            AudioManager.Instance.PlayEnemyBiggerExplode();
            CameraShakeNew.shakeSmall = true;
            // Worth 250 points, more than the plane's 100; unlike the plane, it does not add to
            // SaveManager.planesDestroyed.
            Gameplay.playerScore += 250;
            scoreActual.scoreText = 250;
            scoreActual.scoreSize = 1;
            scoreActual.go = true;
            // The popup takes bombSpawn02's local position before it is unparented, then stays at
            // that spot in world space.
            scoreActual.transform.localPosition = bombSpawn02.transform.localPosition;
            scoreActual.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
            scoreActual.transform.parent = null;

        }

        // Runs regardless of the hit latch: a collider tagged EnemyPlaneTarget removes the
        // scatterer with no explosion and no score.
        if (other.gameObject.tag == "EnemyPlaneTarget")
        {
            Destroy(enemyScatterer.transform.parent.gameObject);
        }
    }
}
