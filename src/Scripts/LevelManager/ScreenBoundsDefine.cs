/*
 * Moves four edge objects to the main camera's screen edges: left and right get a new x, top and
 * bottom get a new y, and each keeps its other coordinates. emptyObject serves only as a scratch
 * transform for the converted viewport points. Start places the edges once. Afterwards, Update
 * repeats the placement whenever the static screenBoundsRefresh flag is set, then clears the flag,
 * so each request is served once.
 */
using UnityEngine;

public class ScreenBoundsDefine : MonoBehaviour {

	public GameObject screenLeft;
	public GameObject screenRight;
	public GameObject screenTop;
	public GameObject screenBottom;

	public Transform emptyObject;
    /// <summary>
    /// Other code sets this to request one re-placement on the next Update.
    /// </summary>
    public static bool screenBoundsRefresh;

    void Start () {

		// Viewport (0,0) is the bottom-left corner, which gives the left x here and the bottom y
		// below; (1,0) gives the right x and (0,1) gives the top y.
		emptyObject.position = Camera.main.ViewportToWorldPoint(new Vector3(0.0f, 0.0f, 0));
		screenLeft.transform.position = new Vector3 (emptyObject.transform.position.x, screenLeft.transform.position.y, screenLeft.transform.position.z);
		emptyObject.position = Camera.main.ViewportToWorldPoint(new Vector3(1.0f, 0.0f, 0));
		screenRight.transform.position = new Vector3 (emptyObject.transform.position.x, screenRight.transform.position.y, screenRight.transform.position.z);
		emptyObject.position = Camera.main.ViewportToWorldPoint(new Vector3(0.0f, 1.0f, 0));
		screenTop.transform.position = new Vector3 (screenTop.transform.position.x, emptyObject.transform.position.y, screenTop.transform.position.z);
		emptyObject.position = Camera.main.ViewportToWorldPoint(new Vector3(0.0f, 0.0f, 0));
		screenBottom.transform.position = new Vector3 (screenBottom.transform.position.x, emptyObject.transform.position.y, screenBottom.transform.position.z);

	}

	void Update () {

		// Need to redefine bounds if user changes the resolution/aspect ratio in game

		if (screenBoundsRefresh == true) {
			emptyObject.position = Camera.main.ViewportToWorldPoint(new Vector3(0.0f, 0.0f, 0));
			screenLeft.transform.position = new Vector3 (emptyObject.transform.position.x, screenLeft.transform.position.y, screenLeft.transform.position.z);
			emptyObject.position = Camera.main.ViewportToWorldPoint(new Vector3(1.0f, 0.0f, 0));
			screenRight.transform.position = new Vector3 (emptyObject.transform.position.x, screenRight.transform.position.y, screenRight.transform.position.z);
			emptyObject.position = Camera.main.ViewportToWorldPoint(new Vector3(0.0f, 1.0f, 0));
			screenTop.transform.position = new Vector3 (screenTop.transform.position.x, emptyObject.transform.position.y, screenTop.transform.position.z);
			emptyObject.position = Camera.main.ViewportToWorldPoint(new Vector3(0.0f, 0.0f, 0));
			screenBottom.transform.position = new Vector3 (screenBottom.transform.position.x, emptyObject.transform.position.y, screenBottom.transform.position.z);
        	// Cleared after use so the edges are not recomputed every frame.
        	screenBoundsRefresh = false;
		}

	}
}
