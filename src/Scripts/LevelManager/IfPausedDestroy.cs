/*
 * Destroys this object on the first frame that the static Gameplay.gamePause flag is set.
 */
using UnityEngine;

public class IfPausedDestroy : MonoBehaviour {
	

	void Start () {
	
	}

	void Update () {
		if (Gameplay.gamePause) {
			Destroy (gameObject);
		}
	}

}
