/*
 * Keeps six shield segments shown or hidden from shared static flags and shrinks them over time.
 * The per-segment shield script clears a segment's flag when it is hit. This script re-arms flags
 * when refreshPowerup01 is set and hides segments whose flag or Gameplay target flag is off. It
 * destroys its own object once every flag is off.
 */
using UnityEngine;

public class Player_Powerup01Master : MonoBehaviour {
	public GameObject powerup01;
	public GameObject powerup02;
	public GameObject powerup03;
	public GameObject powerup04;
	public GameObject powerup05;
	public GameObject powerup06;
	public GameObject powerup01SpawnExplosion;
	/// <summary>
	/// These are static so each segment's hit handler can clear its own flag without a reference to
	/// this object. Being static, they also keep their values from one instance to the next.
	/// </summary>
	public static bool powerup01master = true;
	public static bool powerup02master = true;
	public static bool powerup03master = true;
	public static bool powerup04master = true;
	public static bool powerup05master = true;
	public static bool powerup06master = true;
	/// <summary>
	/// Set in Start, and any code can set it again to re-arm. Update consumes it and clears it in
	/// the same frame.
	/// </summary>
	public static bool refreshPowerup01 = false;

	public float powerup01ShrinkSpeed = 0.05f;

	// Use this for initialization
	void Start () {
		refreshPowerup01 = true;
	}

	// Update is called once per frame
	void Update () {
		if (refreshPowerup01 == true) {
			// Only segments whose Gameplay target flag is true are re-armed and get a spawn
			// effect. All six are reset to full scale either way.
			if (Gameplay.target01 == true) {
				powerup01master = true;
				Instantiate (powerup01SpawnExplosion, powerup01.transform.position, powerup01.transform.rotation);
			}
			if (Gameplay.target02 == true) {
				powerup02master = true;
				Instantiate (powerup01SpawnExplosion, powerup02.transform.position, powerup02.transform.rotation);
			}
			if (Gameplay.target03 == true) {
				powerup03master = true;
				Instantiate (powerup01SpawnExplosion, powerup03.transform.position, powerup03.transform.rotation);
			}
			if (Gameplay.target04 == true) {
				powerup04master = true;
				Instantiate (powerup01SpawnExplosion, powerup04.transform.position, powerup04.transform.rotation);
			}
			if (Gameplay.target05 == true) {
				powerup05master = true;
				Instantiate (powerup01SpawnExplosion, powerup05.transform.position, powerup05.transform.rotation);
			}
			if (Gameplay.target06 == true) {
				powerup06master = true;
				Instantiate (powerup01SpawnExplosion, powerup06.transform.position, powerup06.transform.rotation);
			}
			powerup01.transform.localScale = new Vector3(1f, 1f, 1f);
			powerup02.transform.localScale = new Vector3(1f, 1f, 1f);
			powerup03.transform.localScale = new Vector3(1f, 1f, 1f);
			powerup04.transform.localScale = new Vector3(1f, 1f, 1f);
			powerup05.transform.localScale = new Vector3(1f, 1f, 1f);
			powerup06.transform.localScale = new Vector3(1f, 1f, 1f);
			refreshPowerup01 = false;
		}
		if (powerup01master == true) {
			powerup01.gameObject.SetActive (true);
		}
		// The hide check comes after the show check, so a segment stays visible only when both its
		// own flag and its target flag are true.
		if (powerup01master == false || Gameplay.target01 == false) {
			powerup01.gameObject.SetActive (false);
		}
		if (powerup02master == true) {
			powerup02.gameObject.SetActive (true);
		}
		if (powerup02master == false || Gameplay.target02 == false) {
			powerup02.gameObject.SetActive (false);
		}
		if (powerup03master == true) {
			powerup03.gameObject.SetActive (true);
		}
		if (powerup03master == false || Gameplay.target03 == false) {
			powerup03.gameObject.SetActive (false);
		}
		if (powerup04master == true) {
			powerup04.gameObject.SetActive (true);
		}
		if (powerup04master == false || Gameplay.target04 == false) {
			powerup04.gameObject.SetActive (false);
		}
		if (powerup05master == true) {
			powerup05.gameObject.SetActive (true);
		}
		if (powerup05master == false || Gameplay.target05 == false) {
			powerup05.gameObject.SetActive (false);
		}
		if (powerup06master == true) {
			powerup06.gameObject.SetActive (true);
		}
		if (powerup06master == false || Gameplay.target06 == false) {
			powerup06.gameObject.SetActive (false);
		}
		// The y scale falls by 0.05 per second from 1, so a segment drops below 0.1 after 18
		// seconds. Inactive segments shrink as well.
		powerup01.transform.localScale -= new Vector3 (0f, powerup01ShrinkSpeed * Time.deltaTime, 0f);
		powerup02.transform.localScale -= new Vector3 (0f, powerup01ShrinkSpeed * Time.deltaTime, 0f);
		powerup03.transform.localScale -= new Vector3 (0f, powerup01ShrinkSpeed * Time.deltaTime, 0f);
		powerup04.transform.localScale -= new Vector3 (0f, powerup01ShrinkSpeed * Time.deltaTime, 0f);
		powerup05.transform.localScale -= new Vector3 (0f, powerup01ShrinkSpeed * Time.deltaTime, 0f);
		powerup06.transform.localScale -= new Vector3 (0f, powerup01ShrinkSpeed * Time.deltaTime, 0f);
		// When any one segment gets that thin, all six flags drop together, which leads straight
		// to the destroy check below.
		if (powerup01.transform.localScale.y < 0.1f || powerup02.transform.localScale.y < 0.1f || powerup03.transform.localScale.y < 0.1f ||
			powerup04.transform.localScale.y < 0.1f || powerup05.transform.localScale.y < 0.1f || powerup06.transform.localScale.y < 0.1f) {
			powerup01master = false;
			powerup02master = false;
			powerup03master = false;
			powerup04master = false;
			powerup05master = false;
			powerup06master = false;
		}
		if (powerup01master == false && powerup02master == false && powerup03master == false && 
			powerup04master == false && powerup05master == false && powerup06master == false) {
			Destroy (this.gameObject);
		}
	}
}
