/*
 * Runs a city or silo target, with targetNumber 1 to 6 for cities and 7 to 9 for silos, which is
 * blown up when touched by an enemy, enemy missile or enemy missile explosion, or when the game
 * ends. A hit clears the matching Gameplay.targetNN flag that other scripts read, spawns the city
 * or silo explosion, adds to the SaveManager loss counters, plays a sound and shakes the camera.
 */
using UnityEngine;

public class TargetScript : MonoBehaviour
{
	GameObject target;
	public GameObject targetExplodeCity;
	public GameObject targetExplodeSilo;
	public int targetNumber;
	/// <summary>
	/// Set after the first hit, so further contacts in the same frame, before the deferred Destroy,
	/// do nothing.
	/// </summary>
	bool hit;

	// Use this for initialization
	void Start ()
    {
		target = this.gameObject;

	}
	
	// Update is called once per frame
	void Update ()
    {
		//sets targets to explode if the game is over

		if (!Gameplay.gameOn) {

			// The game-over explosion counts no loss, plays no sound and leaves the Gameplay flags
			// unchanged.
			if(targetNumber == 1 || targetNumber == 2 || targetNumber == 3
				|| targetNumber == 4 || targetNumber == 5 || targetNumber == 6)
			{
				GameObject go = Instantiate (targetExplodeCity, target.transform.position, target.transform.rotation);
				Destroy (target.transform.parent.gameObject);
			}
			if(targetNumber == 7 || targetNumber == 8 || targetNumber == 9) 
			{
				GameObject go = Instantiate (targetExplodeSilo, target.transform.position, target.transform.rotation);
				Destroy (target.transform.parent.gameObject);
			}

		}

	}

	void OnTriggerEnter(Collider other)
    {
		if(hit == false && (other.gameObject.tag == "Enemy" || other.gameObject.tag == "EnemyMissile" || other.gameObject.tag == "EnemyMissileExplosion"))
        {

            // Clear this target's shared flag; a number outside 1 to 9 clears nothing.
            if (targetNumber == 1)
            {
                Gameplay.target01 = false;
            }
            else if (targetNumber == 2)
            {
                Gameplay.target02 = false;
            }
            else if (targetNumber == 3)
            {
                Gameplay.target03 = false;
            }
            else if (targetNumber == 4)
            {
                Gameplay.target04 = false;
            }
            else if (targetNumber == 5)
            {
                Gameplay.target05 = false;
            }
            else if (targetNumber == 6)
            {
                Gameplay.target06 = false;
            }
            else if (targetNumber == 7)
            {
                Gameplay.target07 = false;
            }
            else if (targetNumber == 8)
            {
                Gameplay.target08 = false;
            }
            else if (targetNumber == 9)
            {
                Gameplay.target09 = false;
            }



			// The city or silo branch spawns its explosion, adds to the loss counter, removes the
			// parent and plays its sound.
			if(targetNumber == 1 || targetNumber == 2 || targetNumber == 3
				|| targetNumber == 4 || targetNumber == 5 || targetNumber == 6)

			{

				GameObject go = Instantiate (targetExplodeCity, target.transform.position, target.transform.rotation);
				SaveManager.citiesLost++;
				Destroy (target.transform.parent.gameObject);
				AudioManager.Instance.LoseCity ();
			}
			if(targetNumber == 7 || targetNumber == 8 || targetNumber == 9)
			{
				SaveManager.silosLost++;
				GameObject go = Instantiate (targetExplodeSilo, target.transform.position, target.transform.rotation);
				Destroy (target.transform.parent.gameObject);
				AudioManager.Instance.LoseSilo ();
			}

			// The shake and hit flag apply even for a number outside 1 to 9, where no explosion or
			// removal happened.
			CameraShakeNew.shakeSmall = true;
			hit = true;
		}

	}
}
