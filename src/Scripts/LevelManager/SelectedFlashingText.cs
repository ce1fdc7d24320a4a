/*
 * Pulses a TextMesh colour's alpha between colorLow and colorHigh in scaled time, so the pulse
 * stops when the time scale is zero.
 */
using UnityEngine;

public class SelectedFlashingText : MonoBehaviour
{
	public float speed = 1f;
	public float colorLow = 0.5f;
	public float colorHigh = 1f;
	
	private bool goDown = true;
    private bool goUp;

    GameObject textMain;
    Color textColor;

	void Start()
	{

        textMain = gameObject;
        textColor = textMain.GetComponent<TextMesh>().color;
        textColor.a = 1f;
        textMain.GetComponent<TextMesh>().color = textColor;
    }
	void Update()
	{

		if (GUIManager.resetFlash == true) {
			textColor.a = 1f;
            textMain.GetComponent<TextMesh>().color = textColor;
			GUIManager.resetFlash = false;
		}

        textMain.GetComponent<TextMesh>().color = textColor;
		
		// Direction flips once alpha passes a bound; with speed 1, going from 1 down to 0.5 takes
		// about half a second.
		if (textColor.a <= colorLow)
		{
			goDown = false;
			goUp = true;
		}
		if (textColor.a >= colorHigh)
		{
			goUp = false;
			goDown = true;
		}	
		if (goDown == true)
		{
			textColor.a -= Time.deltaTime / speed;
		}
		if (goUp == true)
		{
			textColor.a += Time.deltaTime / speed;
		}
	}
}
