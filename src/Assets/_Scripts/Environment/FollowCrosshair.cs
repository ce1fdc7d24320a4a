using UnityEngine;

public class FollowCrosshair : MonoBehaviour {

    private GameObject crossHair;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Searches every frame until a Crosshair exists. If that object is destroyed, the search
        // resumes.
        if (crossHair == null)
        {
            crossHair = GameObject.FindGameObjectWithTag("Crosshair");
        }
        else
        {
            transform.position = crossHair.transform.position;
            // Once parented, it moves with the crosshair between updates too.
            transform.parent = crossHair.transform;
        }
         
	}
}
