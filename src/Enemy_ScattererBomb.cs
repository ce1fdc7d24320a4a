/*
 * Handles a single bomb that gets a small push at spawn and is then destroyed by the first
 * explosion, Target or Ground it touches. Each outcome spawns the bomb's explosion, detaches the
 * trail so it can fade, and destroys the parent object. Only the player and chain-reaction cases
 * award points through the score popup. Unlike the tutorial missile, it never retags itself, so it
 * keeps the "null" tag for its whole life.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Enemy_ScattererBomb : MonoBehaviour
{
    GameObject scattererBomb;
    public GameObject enemyscattererBombExplode;
    public GameObject trail;
    public GameObject trailParticle;
    public ScoreExplode scoreActual;

    /// <summary>
    /// Public, but Start replaces it with this object's own Rigidbody.
    /// </summary>
    public Rigidbody rb;
    bool hit;
    // Start is called before the first frame update
    void Start()
    {
        scattererBomb = this.gameObject;
        scattererBomb.tag = "null";
        rb = GetComponent<Rigidbody>();
        // AddForce with the default ForceMode.Force applies a one-off push of magnitude 1 along
        // the local forward axis; any later motion comes from the Rigidbody's physics.
        rb.AddForce(transform.forward * 1f);
    }

    // Update is called once per frame
    void Update()
    {
        if (Gameplay.gameOn == false)
        {
            // Destroy is deferred to the end of the frame, and removing the parent also removes
            // this bomb.
            Destroy(scattererBomb.transform.parent.gameObject);
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (hit == false)
        {
            // Player explosion: 100 points with a popup size of 1, plus a small camera shake.
            if (other.gameObject.tag == "PlayerMissileExplosion" || other.gameObject.tag == "PlayerPowerup02Explosion")
            {
                Instantiate(enemyscattererBombExplode, scattererBomb.transform.position, scattererBomb.transform.rotation);
                scoreActual.scoreText = 100;
                scoreActual.scoreSize = 1;
                Gameplay.playerScore += 100;
                CameraShakeNew.shakeSmall = true;
                AudioManager.Instance.PlayEnemyBiggerExplode();
                trail.GetComponent<FadeTrailThenDestroy>().enabled = true;
                if (trailParticle.gameObject != null)
                {
                    trailParticle.GetComponent<ParticleSystem>().Stop();
                }
                // The trail and popup are unparented before Destroy so they are not removed
                // together with the parent.
                trail.transform.parent = null;
                scoreActual.go = true;
                scoreActual.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                scoreActual.transform.parent = null;

                Destroy(scattererBomb.transform.parent.gameObject);
                hit = true;
            }

            // Chain reaction with incoming multiplier m. If m is 0, nothing is scored and 0 is
            // passed on. Otherwise the bomb's explosion carries m + 1 and awards 100 * m. For m =
            // 3 that is 300 points with a popup size of 3, and the next link in the chain carries
            // 4.
            if (other.gameObject.tag == "EnemyMissileExplosion")
            {
                int multiplyValue = other.GetComponent<Enemy_MissileExplosion>().multiplier;
                GameObject explosion = Instantiate(enemyscattererBombExplode, scattererBomb.transform.position, scattererBomb.transform.rotation);
                if (multiplyValue == 0)
                {
                    explosion.GetComponentInChildren<Enemy_MissileExplosion>().multiplier = 0;
                }
                else
                {
                    explosion.GetComponentInChildren<Enemy_MissileExplosion>().multiplier = multiplyValue + 1;
                    explosion.transform.parent = null;
                    scoreActual.scoreText = 100 * multiplyValue;
                    scoreActual.scoreSize = 1f * multiplyValue;
                    Gameplay.playerScore += 100 * multiplyValue;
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

                Destroy(scattererBomb.transform.parent.gameObject);
                CameraShakeNew.shakeSmall = true;
                AudioManager.Instance.PlayEnemyBiggerExplode();
                hit = true;
            }

            // Target contact brings an explosion and a shake but no score; the popup stays a child
            // and is destroyed with the bomb.
            if (other.gameObject.tag == "Target")
            {
                Instantiate(enemyscattererBombExplode, scattererBomb.transform.position, scattererBomb.transform.rotation);
                trail.GetComponent<FadeTrailThenDestroy>().enabled = true;
                if (trailParticle.gameObject != null)
                {
                    trailParticle.GetComponent<ParticleSystem>().Stop();
                }
                trail.transform.parent = null;
                Destroy(scattererBomb.transform.parent.gameObject);
                AudioManager.Instance.PlayEnemyBiggerExplode();
                CameraShakeNew.shakeSmall = true;
                hit = true;
            }

            // Ground explosions are given multiplier 0, so they start no scoring chain.
            if (other.gameObject.tag == "Ground")
            {
                GameObject explosion = Instantiate(enemyscattererBombExplode, scattererBomb.transform.position, scattererBomb.transform.rotation);
                explosion.GetComponentInChildren<Enemy_MissileExplosion>().multiplier = 0;
                explosion.transform.parent = null;
                trail.GetComponent<FadeTrailThenDestroy>().enabled = true;
                if (trailParticle.gameObject != null)
                {
                    trailParticle.GetComponent<ParticleSystem>().Stop();
                }
                trail.transform.parent = null;
                Destroy(scattererBomb.transform.parent.gameObject);
                AudioManager.Instance.PlayEnemyBiggerExplode();
                hit = true;
            }
        }
    }
}
