/*
 * Applies the chosen sorting layer name and sorting order to this object's Renderer once, at
 * Start.
 */
using UnityEngine;

public class SetRenderingLayer : MonoBehaviour {
	public string sortingLayer;
	public int sortingOrder;
	// Use this for initialization
	void Start () {
		gameObject.GetComponent<Renderer> ().sortingLayerName = sortingLayer;
		gameObject.GetComponent<Renderer> ().sortingOrder = sortingOrder;
	}
	

}
