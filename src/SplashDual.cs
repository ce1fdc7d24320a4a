/*
 * Plays a two-step splash sequence, then raises the static goMainMenu flag.
 */
using UnityEngine;

public class SplashDual : MonoBehaviour
{
	public GameObject lanlevex;
	public GameObject cysanex;
	float delayLanlevex;
	float delayCysanex;
	float delayMenu;
	bool goLanlevex;
	bool goCysanex;
	public static bool goMainMenu;

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// After 0.15 s, lanlevex slides to the origin.
		delayLanlevex += Time.deltaTime;

		if (delayLanlevex >= 0.15f) goLanlevex = true;

		if (goLanlevex) {
			if (lanlevex.transform.position != new Vector3 (0, 0, 0)) {
				lanlevex.transform.position = Vector3.MoveTowards (lanlevex.transform.position, new Vector3 (0, 0, 0), 0.8f * GUIManager.scaler);
			} else {
				// MoveTowards lands exactly on the origin, so this equality check ends each slide.
				delayCysanex += Time.deltaTime;

				// 2.5 s after lanlevex arrives, cysanex slides in.
				if (delayCysanex >= 2.5f) goCysanex = true;

				if (goCysanex) {
					if (cysanex.transform.position != new Vector3 (0, 0, 0)) {
						cysanex.transform.position = Vector3.MoveTowards (cysanex.transform.position, new Vector3 (0, 0, 0), 0.8f * GUIManager.scaler);
					} else {
					
						delayMenu += Time.deltaTime;
						// Two seconds after cysanex arrives, goMainMenu is set.
						if (delayMenu >= 2f) goMainMenu = true;
					
					}


				}
			}
		}
	}
}
