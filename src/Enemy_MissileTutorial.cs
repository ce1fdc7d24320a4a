/*
 * Drives a single scripted tutorial missile that falls straight down the middle of the screen,
 * from (0, 4.5) toward a target that Start moves to (0, -4.5). Start places both objects, turns
 * the missile to face along the line between them and parks the indicator at the top bound. Update
 * tags the missile once it reaches that bound, keeps the indicator above it until then, and steps
 * it toward the target every frame. OnTriggerEnter ends the missile on its first matching contact:
 * it spawns an explosion, may award points, detaches the trail and score popup so they outlive it,
 * enables tutorialObjects and destroys the parent object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Enemy_MissileTutorial : MonoBehaviour
{
    GameObject missile;
    float missileSpeed;
    public GameObject target;
    public GameObject enemyMissileExplode;
    public GameObject trail;
    public GameObject trailParticle;
    public GameObject indicator;
    public ScoreExplode scoreActual;
    /// <summary>
    /// Latches after the first handled contact, so further trigger calls that arrive before the
    /// deferred Destroy runs cannot explode or score a second time.
    /// </summary>
    bool hit;
    public Enemy_Tutorial_Disconnect tutorialObjects;

    // Start is called before the first frame update
    void Start()
    {
        missile = this.gameObject;
        // The tag stays "null" while the missile is above the top bound; Update switches it to
        // "EnemyMissile" once it comes into view, and the indicator follows the missile only while
        // this tag is still in place.
        missile.tag = "null";
        missile.transform.position = new Vector3(0, 4.5f, 0);
        missile.transform.position = new Vector3(0, 4.5f, 0);

        target.transform.position = new Vector3(0, -4.5f, 0);

        // Worked example: (0, 4.5) minus (0, -4.5) gives (0, 9, 0), so Atan2(9, 0) is 90 degrees
        // and the missile is turned 90 degrees about the z axis. The zero check skips the rotation
        // when both points coincide.
        Vector3 diff = missile.transform.position - target.transform.position;
        if (diff != Vector3.zero)
        {
            float angle = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg;
            transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
        }

        indicator.transform.position = new Vector3(missile.transform.position.x, Gameplay.topScreenBoundExact, 0);
    }

    // Update is called once per frame
    void Update()
    {
        if (Gameplay.gameOn == false)
        {
            // Destroy is deferred to the end of the frame, so the rest of Update still runs this
            // frame.
            Destroy(missile.transform.parent.gameObject);
        }

        // Runs every frame, but the tag check makes the change happen once, when y first drops to
        // topScreenBoundExact or below.
        if (missile.transform.position.y <= Gameplay.topScreenBoundExact && missile.tag != "EnemyMissile")
        {
            missile.tag = "EnemyMissile";
        }

        if (missile.tag == "null")
        {
            indicator.transform.position = new Vector3(missile.transform.position.x, Gameplay.topScreenBoundExact, 0);
        }

        // Recomputed each frame, so a change to Gameplay.enemyMissileSpeed takes effect at once;
        // the tutorial missile moves at 55% of it. MoveTowards treats this as a per-frame step,
        // not scaled by Time.deltaTime, and stops exactly on the target rather than passing it.
        missileSpeed = Gameplay.enemyMissileSpeed * 0.55f;
        missile.transform.position = Vector3.MoveTowards(missile.transform.position, target.transform.position, missileSpeed * GUIManager.scaler);
    }

    void OnTriggerEnter(Collider other)
    {
        if (hit == false)
        {
            // Player explosion: a fixed 25 points with a popup size of 0.25.
            if (other.gameObject.tag == "PlayerMissileExplosion" || other.gameObject.tag == "PlayerPowerup02Explosion")
            {
                tutorialObjects.enabled = true;
                Instantiate(enemyMissileExplode, missile.transform.position, missile.transform.rotation);
                scoreActual.scoreText = 25;
                scoreActual.scoreSize = 0.25f;
                Gameplay.playerScore += 25;
                AudioManager.Instance.PlayEnemyExplode();
                trail.GetComponent<FadeTrailThenDestroy>().enabled = true;
                if (trailParticle.gameObject != null)
                {
                    trailParticle.GetComponent<ParticleSystem>().Stop();
                }
                // The trail and score popup are unparented before the parent is destroyed, because
                // Unity destroys children along with their parent; the trail then fades out
                // through FadeTrailThenDestroy.
                trail.transform.parent = null;
                scoreActual.go = true;
                // Reset to identity so the popup reads upright whatever angle Start turned the
                // missile to.
                scoreActual.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                scoreActual.transform.parent = null;

                Destroy(missile.transform.parent.gameObject);
                hit = true;
            }

            // Chain reaction from another enemy explosion with multiplier m. If m is 0, no points
            // are awarded and 0 is passed on. Otherwise the new explosion carries m + 1 and the
            // score is 25 * m. For example, m = 2 awards 50 points with a popup size of 0.5, and
            // the next explosion in the chain carries 3.
            if (other.gameObject.tag == "EnemyMissileExplosion")
            {
                tutorialObjects.enabled = true;
                int multiplyValue = other.GetComponent<Enemy_MissileExplosion>().multiplier;
                GameObject explosion = Instantiate(enemyMissileExplode, missile.transform.position, missile.transform.rotation);
                if (multiplyValue == 0)
                {
                    explosion.GetComponentInChildren<Enemy_MissileExplosion>().multiplier = 0;
                }
                else
                {
                    explosion.GetComponentInChildren<Enemy_MissileExplosion>().multiplier = multiplyValue + 1;
                    explosion.transform.parent = null;
                    scoreActual.scoreText = 25 * multiplyValue;
                    scoreActual.scoreSize = 0.25f * multiplyValue;
                    Gameplay.playerScore += 25 * multiplyValue;
                }
                trail.GetComponent<FadeTrailThenDestroy>().enabled = true;
                if (trailParticle.gameObject != null)
                {
                    trailParticle.GetComponent<ParticleSystem>().Stop();
                }
                trail.transform.parent = null;
                scoreActual.go = true;
                scoreActual.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                scoreActual.transform.parent = null;

                Destroy(missile.transform.parent.gameObject);
                AudioManager.Instance.PlayEnemyExplode();
                hit = true;
            }

            // Reaching a Target-tagged collider explodes the missile with a small camera shake and
            // awards nothing; the score popup stays parented and is destroyed with the missile.
            if (other.gameObject.tag == "Target")
            {
                tutorialObjects.enabled = true;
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

            // A ground impact gives the new explosion multiplier 0, so anything it catches in a
            // chain scores nothing.
            if (other.gameObject.tag == "Ground")
            {
                tutorialObjects.enabled = true;
                GameObject explosion = Instantiate(enemyMissileExplode, missile.transform.position, missile.transform.rotation);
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
