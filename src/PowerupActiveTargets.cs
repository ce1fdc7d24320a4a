/*
 * Shows the silo target objects 07 to 09 at start when their Gameplay flags are set, and hides
 * each one once its flag turns false.
 */
using UnityEngine;

public class PowerupActiveTargets : MonoBehaviour
{
	public GameObject target07;
	public GameObject target08;
	public GameObject target09;

	// Use this for initialization
	void Start ()
	{
		if(Gameplay.target07){
			target07.SetActive (true);
		}
		if(Gameplay.target08){
			target08.SetActive (true);
		}
		if(Gameplay.target09){
			target09.SetActive (true);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Update only hides targets, never shows them again, so a lost silo stays hidden.
		if(!Gameplay.target07){
			target07.SetActive (false);
		}
		if(!Gameplay.target08){
			target08.SetActive (false);
		}
		if(!Gameplay.target09){
			target09.SetActive (false);
		}
	}


}
