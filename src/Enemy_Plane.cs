/*
 * Runs an enemy plane that crosses the screen horizontally at a random height, drops up to three
 * bombs one at a time, and can be shot down for points. Start picks the side, the height, the
 * matching target position on the opposite bound, a score-dependent speed and the first bomb
 * delay. Update moves the plane each frame, tags it once it is inside the screen and counts down
 * to each drop. The three bomb spawn objects double as the bomb stock: each drop deactivates one,
 * and OnTriggerEnter uses whichever are still active to place small explosions.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Enemy_Plane : MonoBehaviour
{
    GameObject enemyPlane;
    public GameObject enemyPlaneExplode;
    public GameObject enemyPlaneExplodeSmall;
    public GameObject bombSpawn01;
    public GameObject bombSpawn02;
    public GameObject bombSpawn03;
    float bombSpawnTimer;
    public GameObject target;
    public GameObject bomb;
    public GameObject bombAppearParticle;
    /// <summary>
    /// Start sets exactly one of left and right; left means the plane starts on the left bound and
    /// moves right.
    /// </summary>
    bool left;
    bool right;
    /// <summary>
    /// Both values are overwritten in Start before they are used.
    /// </summary>
    float timeToCrossScreen = 10f;
    float timeToCrossScreenMin = 20f;

    public ScoreExplode scoreActual;

    float screenDistance;
    float speedPerFrame;
    bool hit;

    void Start()
    {
        enemyPlane = this.gameObject;
        enemyPlane.tag = "null";

        #region DEFINE DIRECTION

        // Random.Range with ints excludes the upper bound, so values 0 to 99 give an even 50/50
        // split.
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
            // A height between 1 and 3.5; the start and the target share it, so the flight path is
            // level.
            var randomHeight = Random.Range(3.5f, 1f);
            enemyPlane.transform.position = new Vector3(Gameplay.leftScreenBound, randomHeight, 0);
            target.transform.position = new Vector3(Gameplay.rightScreenBound, randomHeight, 0);
        }

        if (right == true)
        {
            var randomHeight = Random.Range(3.5f, 1f);
            enemyPlane.transform.position = new Vector3(Gameplay.rightScreenBound, randomHeight, 0);
            target.transform.position = new Vector3(Gameplay.leftScreenBound, randomHeight, 0);
        }

        #endregion

        #region SPEED

        // Higher scores lower the shortest allowed crossing time: under 1250 gives 20 s, 1250 to
        // 2499 gives 15, 2500 to 4999 gives 10, and 5000 or more gives 5, while the longest stays
        // 25.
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

        // The float overload allows any time from the minimum up to 25 seconds. The per-frame step
        // assumes 60 frames per second: if the bounds were 20 units apart and the time were 20 s,
        // the plane would move 20 / 20 / 60, about 0.0167 units per frame, before
        // GUIManager.scaler is applied.
        timeToCrossScreen = Random.Range(timeToCrossScreenMin, 25);
        screenDistance = Gameplay.rightScreenBound - Gameplay.leftScreenBound;
        speedPerFrame = screenDistance / timeToCrossScreen / 60;

        #endregion

        #region BOMB DROPS

        // The int overload makes the first drop come after 2, 3, 4 or 5 seconds.
        bombSpawnTimer = Random.Range(2, 6);

        #endregion

    }

    // Update is called once per frame
    void Update()
    {
        if (Gameplay.gameOn == false)
        {
            // On game over the plane explodes visibly before its parent is removed.
            Instantiate(enemyPlaneExplode, enemyPlane.transform.position, enemyPlane.transform.rotation);
            Destroy(enemyPlane.transform.parent.gameObject);
        }

        if (left == true)
        {
            // The plane starts on a bound and becomes "EnemyMissile" only once its x passes the
            // exact bound; before that it keeps the "null" tag set in Start.
            if (enemyPlane.transform.localPosition.x >= Gameplay.leftScreenBoundExact && enemyPlane.tag != "EnemyMissile")
            {
                enemyPlane.tag = "EnemyMissile";
            }
        }

        if (right == true)
        {
            if (enemyPlane.transform.localPosition.x <= Gameplay.rightScreenBoundExact && enemyPlane.tag != "EnemyMissile")
            {
                enemyPlane.tag = "EnemyMissile";
            }
        }

        #region MOVE TOWARDS
        // While powerup07Active is set, the plane moves at a quarter of its normal step; the step
        // is per frame, not scaled by Time.deltaTime.
        if (Gameplay.powerup07Active == false)
        {
            if (left == true)
            {
                enemyPlane.transform.position = enemyPlane.transform.position + new Vector3(speedPerFrame * GUIManager.scaler, 0, 0);
            }
            if (right == true)
            {
                enemyPlane.transform.position = enemyPlane.transform.position - new Vector3(speedPerFrame * GUIManager.scaler, 0, 0);
            }
        }
        else
        {
            if (left == true)
            {
                enemyPlane.transform.position = enemyPlane.transform.position + new Vector3((speedPerFrame/4f) * GUIManager.scaler, 0, 0);
            }
            if (right == true)
            {
                enemyPlane.transform.position = enemyPlane.transform.position - new Vector3((speedPerFrame/4f) * GUIManager.scaler, 0, 0);
            }
        }
        #endregion

        #region BOMB SPAWN LOGIC

        // bombSpawn03 is the last point to be emptied, so once it is inactive all three bombs are
        // gone and the timer stops running.
        if (bombSpawn03.activeSelf == true)
        {
            if (Gameplay.gameOn == true)
            {
                bombSpawnTimer = bombSpawnTimer - Time.deltaTime;

                if (bombSpawnTimer <= 0)
                {
                    // Drops from the first still-active point, in the order 01, 02, 03: one bomb
                    // per timer expiry, deactivating that point to mark it used.
                    if (bombSpawn01.activeSelf == true)
                    {
                        GameObject newBomb = Instantiate(bomb, bombSpawn01.transform.position, bombSpawn01.transform.rotation);
                        GameObject particle = Instantiate(bombAppearParticle, bombSpawn01.transform.position, bombSpawn01.transform.rotation);
                        bombSpawn01.SetActive(false);
                        AudioManager.Instance.PlaneDropBombSplit();
                    }
                    else if (bombSpawn02.activeSelf == true)
                    {
                        GameObject newBomb = Instantiate(bomb, bombSpawn02.transform.position, bombSpawn02.transform.rotation);
                        GameObject particle = Instantiate(bombAppearParticle, bombSpawn02.transform.position, bombSpawn02.transform.rotation);
                        bombSpawn02.SetActive(false);
                        AudioManager.Instance.PlaneDropBombSplit();
                    }
                    else if (bombSpawn03.activeSelf == true)
                    {
                        GameObject newBomb = Instantiate(bomb, bombSpawn03.transform.position, bombSpawn03.transform.rotation);
                        GameObject particle = Instantiate(bombAppearParticle, bombSpawn03.transform.position, bombSpawn03.transform.rotation);
                        bombSpawn03.SetActive(false);
                        AudioManager.Instance.PlaneDropBombSplit();
                    }
                    // Later drops come 1 to 4 whole seconds apart, since the int overload excludes
                    // 5.
                    bombSpawnTimer = Random.Range(1, 5);
                }
            }
        }
        #endregion
    }
    private void OnTriggerEnter(Collider other)
    {
        // The hit latch stops a second explosion in the same frame, before the deferred Destroy,
        // from scoring again.
        if (hit == false && (other.gameObject.tag == "PlayerMissileExplosion" || other.gameObject.tag == "PlayerPowerup02Explosion" || other.gameObject.tag == "EnemyMissileExplosion"))
        {
            Instantiate(enemyPlaneExplode, enemyPlane.transform.position, enemyPlane.transform.rotation);
            // Bombs not yet dropped explode with the plane, with one small explosion per
            // still-active spawn point.
            if (bombSpawn01.activeSelf == true)
            {
                Instantiate(enemyPlaneExplodeSmall, bombSpawn01.transform.position, bombSpawn01.transform.rotation);
            }
            if (bombSpawn02.activeSelf == true)
            {
                Instantiate(enemyPlaneExplodeSmall, bombSpawn02.transform.position, bombSpawn02.transform.rotation);
            }
            if (bombSpawn03.activeSelf == true)
            {
                Instantiate(enemyPlaneExplodeSmall, bombSpawn03.transform.position, bombSpawn03.transform.rotation);
            }
            Destroy(enemyPlane.transform.parent.gameObject);
            hit = true;
            AudioManager.Instance.PlayEnemyBiggerExplode();
            CameraShakeNew.shakeSmall = true;
            Gameplay.playerScore += 100;
            SaveManager.planesDestroyed += 1;
            scoreActual.scoreText = 100;
            scoreActual.scoreSize = 1;
            scoreActual.go = true;
            // Copies bombSpawn02's local position into the popup's local position while it is
            // still parented; clearing the parent afterwards keeps the resulting world position.
            scoreActual.transform.localPosition = bombSpawn02.transform.localPosition;
            scoreActual.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
            scoreActual.transform.parent = null;
        }

        // This check runs even after a hit and awards nothing: touching a collider tagged
        // EnemyPlaneTarget just removes the plane.
        if (other.gameObject.tag == "EnemyPlaneTarget")
        {
            Destroy(enemyPlane.transform.parent.gameObject);
        }
    }
}
