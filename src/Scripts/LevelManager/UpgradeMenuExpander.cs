/*
 * Animates four upgrade buttons according to the static GUIManager.upgradeMenuSelected. At 0, all
 * four sit at a fixed rest scale. At 1 to 4, the matching button (power, reload, speed, rebuild)
 * pulses between lowScale and highScale on x and y, while the other three snap back to rest. Each
 * button keeps its own grow and shrink flags across frames, so a reselected button resumes its
 * last direction instead of restarting. Any other value leaves every scale untouched.
 */
using UnityEngine;

public class UpgradeMenuExpander : MonoBehaviour {
    public GameObject power;
    public GameObject reload;
    public GameObject speed;
    public GameObject rebuild;

    /// <summary>
    /// Rest scale shared by all four buttons; z stays at sizeZ even while a button pulses.
    /// </summary>
    float sizeX = 1.6f;
    float sizeY = 2.95f;
    float sizeZ = 2.35f;

    /// <summary>
    /// Paired direction flags for each button, numbered in the same order as the selection values;
    /// exactly one flag of each pair is true after Start.
    /// </summary>
    bool grow1;
    bool shrink1;
    bool grow2;
    bool shrink2;
    bool grow3;
    bool shrink3;
    bool grow4;
    bool shrink4;


    /// <summary>
    /// Scale change per frame at 60 fps. The step is moveSpeed * deltaTime * 60, so the default
    /// 0.002 gives 0.12 scale units per second at any frame rate.
    /// </summary>
    public float moveSpeed = 0.002f;
    public float lowScale;
    public float highScale;

	// Use this for initialization
	void Start () {
        // Every button starts at rest scale and in the growing direction.
        power.transform.localScale = new Vector3(sizeX, sizeY, sizeZ);
        reload.transform.localScale = new Vector3(sizeX, sizeY, sizeZ);
        speed.transform.localScale = new Vector3(sizeX, sizeY, sizeZ);
        rebuild.transform.localScale = new Vector3(sizeX, sizeY, sizeZ);

        grow1 = true;
        grow2 = true;
        grow3 = true;
        grow4 = true;
    }
	
	// Update is called once per frame
	void Update () {
        if (GUIManager.upgradeMenuSelected == 0)
        {
            // Only x is compared, and a button whose x already equals sizeX is left alone. The
            // pulse code always changes x and y by the same step, so x is enough to detect a
            // pulsed button.
            if (power.transform.localScale.x != sizeX)
            {
                power.transform.localScale = new Vector3(sizeX, sizeY, sizeZ);
            }

            if (reload.transform.localScale.x != sizeX)
            {
                reload.transform.localScale = new Vector3(sizeX, sizeY, sizeZ);
            }
            if (speed.transform.localScale.x != sizeX)
            {
                speed.transform.localScale = new Vector3(sizeX, sizeY, sizeZ);
            }
            if (rebuild.transform.localScale.x != sizeX)
            {
                rebuild.transform.localScale = new Vector3(sizeX, sizeY, sizeZ);
            }
        }

        // If highScale is below sizeX, the first frame only flips the flags, and the button
        // shrinks from rest straight away.
        if (GUIManager.upgradeMenuSelected == 1)
        {
            if (grow1 == true)
            {
                // Growth continues while x is at or below highScale, so x can overshoot highScale
                // by up to one step before the flags flip.
                if (power.transform.localScale.x <= highScale)
                {
                    power.transform.localScale = new Vector3(power.transform.localScale.x + (moveSpeed*Time.deltaTime*60f), power.transform.localScale.y + (moveSpeed * Time.deltaTime * 60f), sizeZ);
                }
                else
                {
                    // The shrink block below runs in this same frame, so the frame that flips
                    // direction already takes one step back down.
                    grow1 = false;
                    shrink1 = true;
                }
            }
            if (shrink1 == true)
            {
                // Example with lowScale 1.4 and highScale 1.8: starting from rest x 1.6, x rises
                // to just over 1.8, falls to just under 1.4, and repeats. y follows at x plus
                // 1.35, the gap between sizeY and sizeX.
                if (power.transform.localScale.x >= lowScale)
                {
                    power.transform.localScale = new Vector3(power.transform.localScale.x - (moveSpeed * Time.deltaTime * 60f), power.transform.localScale.y - (moveSpeed * Time.deltaTime * 60f), sizeZ);
                }
                else
                {
                    grow1 = true;
                    shrink1 = false;
                }
            }
            

            // The unselected buttons snap back to rest in one frame rather than animating.
            if (reload.transform.localScale.x != sizeX)
            {
                reload.transform.localScale = new Vector3(sizeX, sizeY, sizeZ);
            }
            if (speed.transform.localScale.x != sizeX)
            {
                speed.transform.localScale = new Vector3(sizeX, sizeY, sizeZ);
            }
            if (rebuild.transform.localScale.x != sizeX)
            {
                rebuild.transform.localScale = new Vector3(sizeX, sizeY, sizeZ);
            }
        }

        if (GUIManager.upgradeMenuSelected == 2)
        {
            // Same pulse as for power, applied to reload with its own flags.
            if (grow2 == true)
            {
                if (reload.transform.localScale.x <= highScale)
                {
                    reload.transform.localScale = new Vector3(reload.transform.localScale.x + (moveSpeed * Time.deltaTime * 60f), reload.transform.localScale.y + (moveSpeed * Time.deltaTime * 60f), sizeZ);
                }
                else
                {
                    grow2 = false;
                    shrink2 = true;
                }
            }
            if (shrink2 == true)
            {
                if (reload.transform.localScale.x >= lowScale)
                {
                    reload.transform.localScale = new Vector3(reload.transform.localScale.x - (moveSpeed * Time.deltaTime * 60f), reload.transform.localScale.y - (moveSpeed * Time.deltaTime * 60f), sizeZ);
                }
                else
                {
                    grow2 = true;
                    shrink2 = false;
                }
            }

            if (power.transform.localScale.x != sizeX)
            {
                power.transform.localScale = new Vector3(sizeX, sizeY, sizeZ);
            }
            
            if (speed.transform.localScale.x != sizeX)
            {
                speed.transform.localScale = new Vector3(sizeX, sizeY, sizeZ);
            }
            if (rebuild.transform.localScale.x != sizeX)
            {
                rebuild.transform.localScale = new Vector3(sizeX, sizeY, sizeZ);
            }
        }

        if (GUIManager.upgradeMenuSelected == 3)
        {
            // Same pulse, applied to speed.
            if (grow3 == true)
            {
                if (speed.transform.localScale.x <= highScale)
                {
                    speed.transform.localScale = new Vector3(speed.transform.localScale.x + (moveSpeed * Time.deltaTime * 60f), speed.transform.localScale.y + (moveSpeed * Time.deltaTime * 60f), sizeZ);
                }
                else
                {
                    grow3 = false;
                    shrink3 = true;
                }
            }
            if (shrink3 == true)
            {
                if (speed.transform.localScale.x >= lowScale)
                {
                    speed.transform.localScale = new Vector3(speed.transform.localScale.x - (moveSpeed * Time.deltaTime * 60f), speed.transform.localScale.y - (moveSpeed * Time.deltaTime * 60f), sizeZ);
                }
                else
                {
                    grow3 = true;
                    shrink3 = false;
                }
            }

            if (power.transform.localScale.x != sizeX)
            {
                power.transform.localScale = new Vector3(sizeX, sizeY, sizeZ);
            }
            if (reload.transform.localScale.x != sizeX)
            {
                reload.transform.localScale = new Vector3(sizeX, sizeY, sizeZ);
            }
            
            if (rebuild.transform.localScale.x != sizeX)
            {
                rebuild.transform.localScale = new Vector3(sizeX, sizeY, sizeZ);
            }
        }

        if (GUIManager.upgradeMenuSelected == 4)
        {
            // Same pulse, applied to rebuild.
            if (grow4 == true)
            {
                if (rebuild.transform.localScale.x <= highScale)
                {
                    rebuild.transform.localScale = new Vector3(rebuild.transform.localScale.x + (moveSpeed * Time.deltaTime * 60f), rebuild.transform.localScale.y + (moveSpeed * Time.deltaTime * 60f), sizeZ);
                }
                else
                {
                    grow4 = false;
                    shrink4 = true;
                }
            }
            if (shrink4 == true)
            {
                if (rebuild.transform.localScale.x >= lowScale)
                {
                    rebuild.transform.localScale = new Vector3(rebuild.transform.localScale.x - (moveSpeed * Time.deltaTime * 60f), rebuild.transform.localScale.y - (moveSpeed * Time.deltaTime * 60f), sizeZ);
                }
                else
                {
                    grow4 = true;
                    shrink4 = false;
                }
            }

            if (power.transform.localScale.x != sizeX)
            {
                power.transform.localScale = new Vector3(sizeX, sizeY, sizeZ);
            }
            if (reload.transform.localScale.x != sizeX)
            {
                reload.transform.localScale = new Vector3(sizeX, sizeY, sizeZ);
            }
            if (speed.transform.localScale.x != sizeX)
            {
                speed.transform.localScale = new Vector3(sizeX, sizeY, sizeZ);
            }
            
        }
    }
}
