using UnityEngine;

/// <summary>
/// All three silo blocks write the same transform and sprite, so if more than one reload flag is
/// set, the last matching block (right) wins each frame.
/// </summary>
public class Player_SiloReloadMeter : MonoBehaviour
{
	public bool missileSiloLeftReload;
	public bool missileSiloCenterReload;
	public bool missileSiloRightReload;
	public SpriteRenderer redSilo;
	public bool upgradeMenu;
	float upgradeTimer;
	
	// Use this for initialization
	void Start ()
	{
		
	}

	
	// Update is called once per frame
	void Update ()
	{
		// set the y height of this indicator to the fraction of the recharge time that has elapsed, giving a progress bar between 0 and 1. 

		// also, while the silo is reloading, turn on the red silo sprite. Display this until the silo is ready again. 

		if(missileSiloLeftReload && Gameplay.target07)
		{
			if(Gameplay.missileSiloLeftReady)
			{
				gameObject.transform.localScale = new Vector3(1, 1, 1);
				redSilo.enabled = false;
			}
			else
			{
				// Bar height is the elapsed fraction of the recharge; timer 1.5 with rate 3 gives
				// a y scale of 0.5.
				gameObject.transform.localScale = new Vector3(1, Gameplay.missileSiloLeftTimer/Gameplay.missileSiloLeftRechargeRate, 1);
				if(!redSilo.enabled)
				{
					redSilo.enabled = true;
				}
			}
		}

		if(missileSiloCenterReload && Gameplay.target08)
		{
			if(Gameplay.missileSiloCenterReady)
			{
				gameObject.transform.localScale = new Vector3(1, 1, 1);
				redSilo.enabled = false;
			}
			else
			{
				gameObject.transform.localScale = new Vector3(1, Gameplay.missileSiloCenterTimer/Gameplay.missileSiloCenterRechargeRate, 1);
				if(!redSilo.enabled)
				{
					redSilo.enabled = true;
				}
			}
		}

		if(missileSiloRightReload && Gameplay.target09)
		{
			if(Gameplay.missileSiloRightReady)
			{
				gameObject.transform.localScale = new Vector3(1, 1, 1);
				redSilo.enabled = false;
			}
			else
			{
				gameObject.transform.localScale = new Vector3(1, Gameplay.missileSiloRightTimer/Gameplay.missileSiloRightRechargeRate, 1);
				if(!redSilo.enabled)
				{
					redSilo.enabled = true;
				}
			}
		}
		// Demo loop: the bar holds full for one second with the red silo off, then drops to 0 with
		// red on and refills at 0.9 per second.
		if(upgradeMenu)
		{
			if(gameObject.transform.localScale.y >= 1)
			{
				if(upgradeTimer < 1)
				{
					upgradeTimer += Time.deltaTime;
					gameObject.transform.localScale = new Vector3(1, 1, 1);
					if(redSilo.enabled)
					{
						redSilo.enabled = false;
					}
				}
				else
				{
					if(!redSilo.enabled)
					{
						redSilo.enabled = true;
					}
					gameObject.transform.localScale = new Vector3(1, 0f, 1);
					upgradeTimer = 0;
				}
			}
			// This runs after the reset above in the same frame, so the refill starts at once; a
			// slight overshoot past 1 is caught by the check above next frame.
			if(gameObject.transform.localScale.y < 1f)
			{
				gameObject.transform.localScale += new Vector3(0, 0.9f * Time.deltaTime, 0);
			}
		}

	}



}
