/*
 * Drives this particle system by real elapsed time each frame through Simulate, so it keeps
 * animating while the time scale is zero.
 */
using UnityEngine;
public class ParticleIgnoreTime : MonoBehaviour {
	
	double lastTime;
	ParticleSystem particle;
	
	void Awake()
	{
		particle = GetComponent<ParticleSystem>();
	}
	
	void Start()
	{
		lastTime = Time.realtimeSinceStartup;
	}
	
	void Update ()
	{
		float deltaTime = Time.realtimeSinceStartup - (float)lastTime;
		particle.Simulate (deltaTime, true, false);
		lastTime = Time.realtimeSinceStartup;
	}
}
