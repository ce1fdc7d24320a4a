/*
 * Pushes this object's sprite or particle renderer further back in draw order over time. The first
 * drop comes after 0.01 seconds; after that, sortingOrder falls by 2 every 0.025 seconds, about 80
 * per second.
 */
using UnityEngine;

public class LowerSpriteLayerOverTime : MonoBehaviour {
	private SpriteRenderer lowerMeSprite;
	private ParticleSystemRenderer lowerMeParticle;
	private float lowerTimer = 0.01f;
	public bool isSprite = true;
	public bool isParticle;

	// Use this for initialization
	void Start () {
		if (isSprite == true){
			lowerMeSprite = gameObject.GetComponent<SpriteRenderer> ();
		}
		if (isParticle == true){
			lowerMeParticle = gameObject.GetComponent<ParticleSystemRenderer> ();
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		// One timer is shared by both renderer kinds.
		lowerTimer -= Time.deltaTime;

		if (isSprite == true){
			if (lowerTimer <= 0) {
				lowerMeSprite.sortingOrder -= 2;
				lowerTimer = 0.025f;
			}
		}
		if (isParticle == true){
			if (lowerTimer <= 0) {
				lowerMeParticle.sortingOrder -= 2;
				lowerTimer = 0.025f;
			}
		}
	}
}
