/*
 * Switches between a video-available object and a video-unavailable object according to the static
 * networkConnected flag, which each frame refreshes from Application.internetReachability.
 */
using UnityEngine;

public class ConnectionDetection : MonoBehaviour
{
    public static bool networkConnected = false;

    public GameObject watchVideoAvailable;
    public GameObject watchVideoUnavailable;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Objects are toggled before the reachability check, so a change in connection shows one
        // frame later; the activeSelf guards skip SetActive when the state already matches.
        if (networkConnected == true)
        {
            if (watchVideoAvailable.activeSelf == false)
            {
                watchVideoAvailable.SetActive(true);
            }

            if (watchVideoUnavailable.activeSelf == true)
            {
                watchVideoUnavailable.SetActive(false);
            }
        }
        else
        {
            if (watchVideoAvailable.activeSelf == true)
            {
                watchVideoAvailable.SetActive(false);
            }

            if (watchVideoUnavailable.activeSelf == false)
            {
                watchVideoUnavailable.SetActive(true);
            }
        }

        // Each of the three NetworkReachability values is tested, so the flag is rewritten every
        // frame.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            networkConnected = false;
        }

        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            networkConnected = true;
        }

        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            networkConnected = true;
        }
    }
}
