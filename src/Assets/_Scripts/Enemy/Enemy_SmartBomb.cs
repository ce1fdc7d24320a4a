/*
 * A homing bomb enemy that moves each frame toward a separate target object and explodes when it
 * touches a player explosion, a chained enemy explosion, a target or the ground. Start either
 * drops the bomb from the top of the screen above a randomly chosen "Target" object, or, for plane
 * bombs, shifts the target object 10 units down. Update plays a looping sound, alternates the
 * sprite flip and moves the bomb at a speed that rises with the player's score. Each hit spawns an
 * explosion, detaches the trail (and, when scored, the score popup) so they outlive the bomb, then
 * destroys the bomb's parent object.
 */
using UnityEngine;

public class Enemy_SmartBomb : MonoBehaviour
{
    /// <summary>
    /// Always this component's own GameObject; the bomb is removed by destroying its parent, which
    /// takes every child still attached with it.
    /// </summary>
    private GameObject smartBomb;
    private float smartBombSpeed;
    public GameObject target;
    public GameObject enemysmartBombExplode;
    public GameObject trail;
    public GameObject trailParticle;
    public SpriteRenderer smartBombSprite;
    public SpriteRenderer smartBombSpriteSub;
    public GameObject indicator;
    public ScoreExplode scoreActual;
    /// <summary>
    /// Destroy only takes effect at the end of the frame, so this flag stops later trigger calls in
    /// the same frame from scoring or counting the bomb again.
    /// </summary>
    private bool hit;
    public bool isPlaneBomb;
    public bool dodged;
    private float spriteFlipTimer = 0.5f;
    private float soundTimer = 1f;

    void Start()
    {
        smartBomb = gameObject;
        // Starts untagged as "null" so it does not count as an enemy missile until Update retags
        // it inside the screen.
        smartBomb.tag = "null";
        if (!isPlaneBomb)
        {
            // Pick a random target and drop in from the top of the screen above it
            GameObject[] targets = GameObject.FindGameObjectsWithTag("Target");
            if (targets.Length != 0)
            {
                // If no "Target" objects exist, the target object keeps whatever position it
                // already had.
                target.transform.position = targets[Random.Range(0, targets.Length)].transform.position;
            }
            smartBomb.transform.position = new Vector3(target.transform.position.x, 4.85f, 0);
        }
        else
        {
            // Plane bombs keep their spawn position and home on a point 10 units below the target
            // object's original position.
            target.transform.position -= new Vector3(0, 10, 0);
        }
        if (!isPlaneBomb)
        {
            indicator.transform.position = new Vector3(smartBomb.transform.position.x, Gameplay.topScreenBoundExact, 0);
        }
    }

    void Update()
    {
        if (!Gameplay.gameOn)
        {
            Destroy(smartBomb.transform.parent.gameObject);
        }

        // The first sound plays after 1 second, then every 2 seconds.
        if (soundTimer > 0)
        {
            soundTimer -= Time.deltaTime;
        }
        else
        {
            AudioManager.Instance.SmartBomb();
            soundTimer = 2;
        }

        // Only becomes a valid enemy missile once it is inside the screen bounds
        if (!isPlaneBomb && smartBomb.transform.localPosition.y <= Gameplay.topScreenBoundExact && smartBomb.tag != "EnemyMissile")
        {
            // Plane bombs are never retagged here, so they keep the "null" tag set in Start.
            smartBomb.tag = "EnemyMissile";
        }

        spriteFlipTimer -= Time.deltaTime;
        if (spriteFlipTimer <= 0)
        {
            bool flip = !smartBombSprite.flipX;
            smartBombSprite.flipX = flip;
            smartBombSpriteSub.flipX = flip;
            // Both sprites share one flip value, so they stay in sync every 0.5 seconds.
            spriteFlipTimer = 0.5f;
        }

        // Speed up as the player's score grows
        if (Gameplay.playerScore < 2500)
        {
            // For example, with enemyMissileSpeed 0.02, the speed is 0.03 below 2500 points, 0.035
            // from 2500 to 4999, and 0.04 from 5000 on.
            smartBombSpeed = Gameplay.enemyMissileSpeed * 1.5f;
        }
        else if (Gameplay.playerScore < 5000)
        {
            smartBombSpeed = Gameplay.enemyMissileSpeed * 1.75f;
        }
        else
        {
            smartBombSpeed = Gameplay.enemyMissileSpeed * 2;
        }

        float step = Gameplay.powerup07Active ? smartBombSpeed / 4 : smartBombSpeed;
        // The step is applied per frame, scaled by GUIManager.scaler rather than Time.deltaTime;
        // MoveTowards stops exactly on the target without overshooting.
        smartBomb.transform.position = Vector3.MoveTowards(smartBomb.transform.position, target.transform.position, step * GUIManager.scaler);
    }

    /// <summary>
    /// Turns on the trail's fade component, stops its particles and unparents it, so the trail
    /// fades on its own after the bomb is destroyed.
    /// </summary>
    private void ReleaseTrail()
    {
        trail.GetComponent<FadeTrailThenDestroy>().enabled = true;
        if (trailParticle.gameObject != null)
        {
            trailParticle.GetComponent<ParticleSystem>().Stop();
        }
        trail.transform.parent = null;
    }

    /// <summary>
    /// Sets the popup going with an upright rotation and unparents it, so it survives destroying
    /// the bomb.
    /// </summary>
    private void ReleaseScore()
    {
        scoreActual.go = true;
        scoreActual.transform.rotation = Quaternion.Euler(0, 0, 0);
        scoreActual.transform.parent = null;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (hit)
        {
            return;
        }

        string otherTag = other.gameObject.tag;

        // Player hits always score a flat 125 points.
        if (otherTag == "PlayerMissileExplosion" || otherTag == "PlayerPowerup02Explosion")
        {
            Instantiate(enemysmartBombExplode, smartBomb.transform.position, smartBomb.transform.rotation);
            scoreActual.scoreText = 125;
            scoreActual.scoreSize = 1.25f;
            Gameplay.playerScore += 125;
            CameraShakeNew.shakeSmall = true;
            AudioManager.Instance.PlayEnemyBiggerExplode();
            SaveManager.smartBombsDestroyed++;
            ReleaseTrail();
            ReleaseScore();
            Destroy(smartBomb.transform.parent.gameObject);
            hit = true;
        }

        if (otherTag == "EnemyMissileExplosion")
        {
            // Chain reaction: carry the multiplier on to this bomb's explosion
            int multiplier = other.GetComponent<Enemy_MissileExplosion>().multiplier;
            GameObject explosion = Instantiate(enemysmartBombExplode, smartBomb.transform.position, smartBomb.transform.rotation);
            // Multiplier 0, which ground explosions set, passes 0 on and adds no score. For
            // example, multiplier 2 scores 250 with size 2.5, and the new explosion carries 3.
            if (multiplier == 0)
            {
                explosion.GetComponentInChildren<Enemy_MissileExplosion>().multiplier = 0;
            }
            else
            {
                explosion.GetComponentInChildren<Enemy_MissileExplosion>().multiplier = multiplier + 1;
                explosion.transform.parent = null;
                scoreActual.scoreText = 125 * multiplier;
                scoreActual.scoreSize = 1.25f * multiplier;
                Gameplay.playerScore += 125 * multiplier;
            }
            ReleaseTrail();
            ReleaseScore();
            Destroy(smartBomb.transform.parent.gameObject);
            SaveManager.smartBombsDestroyed++;
            CameraShakeNew.shakeSmall = true;
            AudioManager.Instance.PlayEnemyBiggerExplode();
            hit = true;
        }

        // Reaching a target scores nothing and never releases the popup, so it is destroyed with
        // the parent; the outsmarted count rises only when the bomb had dodged.
        if (otherTag == "Target")
        {
            Instantiate(enemysmartBombExplode, smartBomb.transform.position, smartBomb.transform.rotation);
            ReleaseTrail();
            if (dodged)
            {
                SaveManager.outsmarted++;
            }
            Destroy(smartBomb.transform.parent.gameObject);
            AudioManager.Instance.PlayEnemyBiggerExplode();
            CameraShakeNew.shakeSmall = true;
            hit = true;
        }

        if (otherTag == "Ground")
        {
            GameObject groundExplosion = Instantiate(enemysmartBombExplode, smartBomb.transform.position, smartBomb.transform.rotation);
            // Zeroing the multiplier means bombs chained from this explosion add no score.
            groundExplosion.GetComponentInChildren<Enemy_MissileExplosion>().multiplier = 0;
            groundExplosion.transform.parent = null;
            ReleaseTrail();
            Destroy(smartBomb.transform.parent.gameObject);
            AudioManager.Instance.PlayEnemyBiggerExplode();
            hit = true;
        }
    }
}
