using UnityEngine;

/// <summary>
/// Holds no behaviour; both Unity callbacks are empty.
/// </summary>
public class TheEndScript : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
