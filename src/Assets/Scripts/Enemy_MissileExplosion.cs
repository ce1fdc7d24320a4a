/*
 * Grows an explosion object from quarter scale to customSize, then shrinks and destroys it,
 * removing the whole parent early once Gameplay.gameOn is false; Enemy_Missile reads multiplier
 * when its trigger enters this explosion.
 */
using UnityEngine;

public class Enemy_MissileExplosion : MonoBehaviour
{
    //Various properties for the explosion
    public GameObject explosion;
    public GameObject enemyMissileExplode;
    /// <summary>
    /// Scale step per frame, not per second, times GUIManager.scaler. At 0.0001 with a scaler of 1,
    /// growing from 0.25 to 1 takes 7500 frames, and shrinking to 0.075 at 1.75 times the step
    /// takes about 5286 more.
    /// </summary>
    public float explodeSpeed = 0.0001f;
    bool grow = true;
    public float customSize = 1.0f;
    /// <summary>
    /// An enemy missile hit by this explosion scores its base points times this value and gives its
    /// own explosion this value plus one; zero means no points, and its explosion stays at zero.
    /// </summary>
    public int multiplier = 2;

    // Use this for initialization
    void Start()
    {
        //Sets the starting scale of the explosion, and allow it to grow to an end point
        explosion.transform.localScale = new Vector3(0.25f, 0.25f, 0.25f);

    }

    // Update is called once per frame
    void Update()
    {
        if (Gameplay.gameOn == false)
        {
            Destroy(explosion.transform.parent.gameObject);
        }
        if (grow == true)
        {
            if (customSize == 1)
            {
                if (explosion.transform.localScale.x < 1)
                {
                    explosion.transform.localScale += new Vector3(explodeSpeed * GUIManager.scaler, explodeSpeed * GUIManager.scaler, explodeSpeed * GUIManager.scaler);
                }

                else
                {
                    grow = false;
                }
            }

            else
            {
                if (explosion.transform.localScale.x < customSize)
                {
                    explosion.transform.localScale += new Vector3(explodeSpeed * GUIManager.scaler, explodeSpeed * GUIManager.scaler, explodeSpeed * GUIManager.scaler);
                }

                else
                {
                    grow = false;
                }
            }
        }

        //Fade out the explosion
        else
        {
            if (explosion.transform.localScale.x > 0.075f)
            {
                explosion.transform.localScale -= new Vector3(explodeSpeed * 1.75f * GUIManager.scaler, explodeSpeed * 1.75f * GUIManager.scaler, explodeSpeed * 1.75f * GUIManager.scaler);
            }

            else
            {
                Destroy(explosion);
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
    }
}
