/*
 * Animates a score popup: when go is set, it starts at zero scale, grows toward scoreSize, then
 * shrinks and removes itself.
 */
using UnityEngine;

public class ScoreExplode : MonoBehaviour 
{
	
	GameObject text;
	public TextMesh actualText;
	public float scoreText;
	bool shrink = false;
	public float moveSpeed;
	public float shrinkSpeed;
	public float scoreSize;
	public bool go;
	public bool go2;
	public bool counter;

	void Shrink()
	{
		shrink = true;
	}

	void Awake () 
	{

		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (go) 
		{

			text = this.gameObject;
			text.transform.localScale = new Vector3 (0, 0, 0);
		
			// Stop "0" score popup objects displaying duplicated icons. 
			actualText.text = scoreText.ToString ();
			// A zero score shows empty text.
			if (actualText.text == "0") {
				actualText.text = "";
			}

			// Initialisation runs once; go2 then drives the animation every frame.
			go = false;
			go2 = true;
		}
		if (go2) 
		{


			// Lerp with a fixed factor only approaches its target, so growth stops at 95% of
			// scoreSize.
			if (text.transform.localScale.x < scoreSize * 0.95f && !shrink) 
			{

				text.transform.localScale = Vector3.Lerp (this.transform.localScale, new Vector3 (scoreSize, scoreSize, scoreSize), 0.085f * GUIManager.scaler);

			}
			else 
			{
				// Shrinking starts half a second after full size is reached.
				Invoke ("Shrink", 0.5f);
			}

			if (shrink) 
			{

				if (!counter) 
				{
					// Unless counter is set, the shrinking popup also moves toward (0, 3, 0).
					text.transform.position = Vector3.MoveTowards (text.transform.position, new Vector3 (0f, 3f, 0f), moveSpeed * GUIManager.scaler);
				}

				text.transform.localScale = Vector3.Lerp (this.transform.localScale, new Vector3 (0f, 0f, 0f), shrinkSpeed * GUIManager.scaler);

			}

			// The shrinking Lerp never reaches zero, so the popup is destroyed below 0.05.
			if (text.transform.localScale.x < 0.05f && shrink) 
			{

				Destroy (this.gameObject);
			}
		}

	}

}
