/*
 * Blinks a TextMesh by toggling textColor's alpha at random intervals between minTime and maxTime.
 * With flickerTextSpecial set it counts unscaled time, so the blinking continues while the time
 * scale is zero; otherwise it follows scaled time.
 */
using UnityEngine;

public class FlickerText : MonoBehaviour {
	
	GameObject toFlicker;
	public float minTime;
	public float maxTime;
	public Color textColor;
	
	private float time;
	private float timer;
    public bool flickerTextSpecial;

	void Start () {
		toFlicker = gameObject;
	}
	
	// Update is called once per frame
	void Update () {

        if (flickerTextSpecial == true)
        {
            timer += Time.unscaledDeltaTime;

            // time starts at zero, so the first frame toggles immediately; each later wait is
            // drawn afresh.
            if (timer > time)
            {
                time = Random.Range(minTime, maxTime);
                timer = 0;
                // Only an alpha of exactly 255 switches to 0; any other alpha, including 1, is set
                // to 255.
                if (textColor.a == 255f)
                {
                    textColor.a = 0f;
                    toFlicker.GetComponent<TextMesh>().color = textColor;
                }
                else
                {
                    textColor.a = 255f;
                    toFlicker.GetComponent<TextMesh>().color = textColor;
                }
            }
        }
        else {
            timer += Time.deltaTime;

            if (timer > time)
            {
                time = Random.Range(minTime, maxTime);
                timer = 0;
                if (textColor.a == 255f)
                {
                    textColor.a = 0f;
                    toFlicker.GetComponent<TextMesh>().color = textColor;
                }
                else
                {
                    textColor.a = 255f;
                    toFlicker.GetComponent<TextMesh>().color = textColor;
                }
            }
        }
	}
}
