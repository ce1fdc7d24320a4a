/*
 * Shows and hides button highlight objects for six menus, driven by public static flags that other
 * scripts set. Each Update walks every flag in a fixed order. A plain flag starts a timed flash:
 * its object stays active until the shared flashTimer passes flashTimerMax, then the object is
 * hidden and the flag cleared here. A flag ending in 2 holds its object active for as long as it
 * stays true and is never cleared here. When neither flag of a pair is set, the object is forced
 * inactive every frame.
 */
using UnityEngine;

public class ButtonActivators : MonoBehaviour
{
    /// <summary>
    /// Slots are fixed by index: MainMenu uses 0 to 5, PlayerSelectMenu 0 to 2, OptionsMenu 0 to 1,
    /// GameplayMenu 0 to 3, PauseMenu 0 to 1 and ThanksMenu 0, so each array must be at least that
    /// long or Update throws an IndexOutOfRangeException.
    /// </summary>
    public GameObject[] MainMenu;
    public GameObject[] PlayerSelectMenu;
    public GameObject[] OptionsMenu;
    public GameObject[] GameplayMenu;
    public GameObject[] PauseMenu;
    public GameObject[] ThanksMenu;
    /// <summary>
    /// One timer shared by every timed flash. If two plain flags are true in the same frame, each
    /// adds deltaTime, so the timer runs about twice as fast. The first flag to see it exceed
    /// flashTimerMax resets it to zero, which restarts the count for the other flag.
    /// </summary>
    float flashTimer = 0.0f;
    /// <summary>
    /// Flash length in seconds. With the default 0.5 at 60 frames per second the check passes for
    /// timer values 0, 1/60 up to about 30/60, so the object stays visible about 31 frames and is
    /// hidden on the next one.
    /// </summary>
    public float flashTimerMax = 0.5f;

    /// <summary>
    /// Plain flags: setting one true starts a timed flash, and Update sets it back to false once
    /// the flash ends.
    /// </summary>
    public static bool mainPlayButtonFlash = false;
    public static bool tutorialFlash = false;
    public static bool optionsFlash = false;
    public static bool exitFlash = false;

    public static bool playerSelectModeFlash = false;
    public static bool playerSelectPlayFlash = false;
    public static bool playerSelectBackFlash = false;

    public static bool optionsBackFlash = false;
    public static bool optionsRestoreFlash = false;

    public static bool gameplayUpgrade = false;
    public static bool gameplayLeaderboards = false;
    public static bool gameplayPlay = false;
    public static bool gameplayBack = false;

    public static bool pauseResume = false;
    public static bool pauseEndRound = false;

    public static bool thanksMenuExit = false;

    /// <summary>
    /// Flags ending in 2 keep their object active for as long as they remain true; Update only
    /// reads them.
    /// </summary>
    public static bool mainPlayButtonFlash2 = false;
    public static bool tutorialFlash2 = false;
    public static bool optionsFlash2 = false;
    public static bool exitFlash2 = false;

    public static bool playerSelectModeFlash2 = false;
    public static bool playerSelectPlayFlash2 = false;
    public static bool playerSelectBackFlash2 = false;

    public static bool optionsBackFlash2 = false;
    public static bool optionsRestoreFlash2 = false;

    public static bool gameplayUpgrade2 = false;
    public static bool gameplayLeaderboards2 = false;
    public static bool gameplayPlay2 = false;
    public static bool gameplayBack2 = false;

    public static bool pauseResume2 = false;
    public static bool pauseEndRound2 = false;

    public static bool thanksMenuExit2 = false;

    /// <summary>
    /// Timed flashes for MainMenu slots 4 and 5; neither has a held counterpart, and both share
    /// flashTimer with every other flash.
    /// </summary>
    public static bool mainPlayButtonFlashEarn = false;
    public static bool mainPlayButtonFlashEarn2 = false;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // MainMenu[0] has only a timed flash and no later block hides it, so if another script
        // clears this flag before the timer expires the object stays active.
        if (mainPlayButtonFlash == true)
        {
            // Each visible frame adds deltaTime before showing, so the last visible frame can
            // leave the timer slightly above flashTimerMax and the next frame takes the else
            // branch.
            if (flashTimer <= flashTimerMax)
            {
                flashTimer += Time.deltaTime;
                MainMenu[0].SetActive(true);
            }
            else
            {
                MainMenu[0].SetActive(false);
                // Resetting here lets the next flash start from zero; a flash started while
                // another is running begins from whatever value the timer already holds.
                flashTimer = 0.0f;
                mainPlayButtonFlash = false;
            }
        }

        if (mainPlayButtonFlashEarn == true)
        {
            if (flashTimer <= flashTimerMax)
            {
                flashTimer += Time.deltaTime;
                MainMenu[4].SetActive(true);
            }
            else
            {
                MainMenu[4].SetActive(false);
                flashTimer = 0.0f;
                mainPlayButtonFlashEarn = false;
            }
        }

        if (mainPlayButtonFlashEarn2 == true)
        {
            if (flashTimer <= flashTimerMax)
            {
                flashTimer += Time.deltaTime;
                MainMenu[5].SetActive(true);
            }
            else
            {
                MainMenu[5].SetActive(false);
                flashTimer = 0.0f;
                mainPlayButtonFlashEarn2 = false;
            }
        }

        if (tutorialFlash == true)
        {
            if (flashTimer <= flashTimerMax)
            {
                flashTimer += Time.deltaTime;
                MainMenu[1].SetActive(true);
            }
            else
            {
                MainMenu[1].SetActive(false);
                flashTimer = 0.0f;
                tutorialFlash = false;
            }
        }

        // Held highlight. The else-if hides MainMenu[1] only when no timed flash is running, so
        // this check never cuts a flash short; because it runs after the timed block, the frame
        // that ends a flash hides the object a second time here.
        if (tutorialFlash2 == true)
        {
            MainMenu[1].SetActive(true);
        }
        else if (tutorialFlash2 == false && tutorialFlash == false)
        {
            MainMenu[1].SetActive(false);
        }

        if (optionsFlash == true)
        {
            if (flashTimer <= flashTimerMax)
            {
                flashTimer += Time.deltaTime;
                MainMenu[2].SetActive(true);
            }
            else
            {
                MainMenu[2].SetActive(false);
                flashTimer = 0.0f;
                optionsFlash = false;
            }
        }

        if (optionsFlash2 == true)
        {
            MainMenu[2].SetActive(true);
        }
        else if (optionsFlash2 == false && optionsFlash == false)
        {
            MainMenu[2].SetActive(false);
        }

        if (exitFlash == true)
        {
            if (flashTimer <= flashTimerMax)
            {
                flashTimer += Time.deltaTime;
                MainMenu[3].SetActive(true);
            }
            else
            {
                MainMenu[3].SetActive(false);
                flashTimer = 0.0f;
                exitFlash = false;
            }
        }

        if (exitFlash2 == true)
        {
            MainMenu[3].SetActive(true);
        }
        else if (exitFlash2 == false && exitFlash == false)
        {
            MainMenu[3].SetActive(false);
        }

        // Player select slots are checked in the order 2, 0, 1, which only decides which flag sees
        // the shared timer first in a frame.
        if (playerSelectModeFlash == true)
        {
            if (flashTimer <= flashTimerMax)
            {
                flashTimer += Time.deltaTime;
                PlayerSelectMenu[2].SetActive(true);
            }
            else
            {
                PlayerSelectMenu[2].SetActive(false);
                flashTimer = 0.0f;
                playerSelectModeFlash = false;
            }
        }

        if (playerSelectModeFlash2 == true)
        {
            PlayerSelectMenu[2].SetActive(true);
        }
        else if (playerSelectModeFlash2 == false && playerSelectModeFlash == false)
        {
            PlayerSelectMenu[2].SetActive(false);
        }

        if (playerSelectPlayFlash == true)
        {
            if (flashTimer <= flashTimerMax)
            {
                flashTimer += Time.deltaTime;
                PlayerSelectMenu[0].SetActive(true);
            }
            else
            {
                PlayerSelectMenu[0].SetActive(false);
                flashTimer = 0.0f;
                playerSelectPlayFlash = false;
            }
        }

        if (playerSelectPlayFlash2 == true)
        {
            PlayerSelectMenu[0].SetActive(true);
        }
        else if (playerSelectPlayFlash2 == false && playerSelectPlayFlash == false)
        {
            PlayerSelectMenu[0].SetActive(false);
        }

        if (playerSelectBackFlash == true)
        {
            if (flashTimer <= flashTimerMax)
            {
                flashTimer += Time.deltaTime;
                PlayerSelectMenu[1].SetActive(true);
            }
            else
            {
                PlayerSelectMenu[1].SetActive(false);
                flashTimer = 0.0f;
                playerSelectBackFlash = false;
            }
        }

        if (playerSelectBackFlash2 == true)
        {
            PlayerSelectMenu[1].SetActive(true);
        }
        else if (playerSelectBackFlash2 == false && playerSelectBackFlash == false)
        {
            PlayerSelectMenu[1].SetActive(false);
        }

        if (optionsBackFlash == true)
        {
            if (flashTimer <= flashTimerMax)
            {
                flashTimer += Time.deltaTime;
                OptionsMenu[0].SetActive(true);
            }
            else
            {
                OptionsMenu[0].SetActive(false);
                flashTimer = 0.0f;
                optionsBackFlash = false;
            }
        }

        if (optionsBackFlash2 == true)
        {
            OptionsMenu[0].SetActive(true);
        }
        else if (optionsBackFlash2 == false && optionsBackFlash == false)
        {
            OptionsMenu[0].SetActive(false);
        }

        if (optionsRestoreFlash == true)
        {
            if (flashTimer <= flashTimerMax)
            {
                flashTimer += Time.deltaTime;
                OptionsMenu[1].SetActive(true);
            }
            else
            {
                OptionsMenu[1].SetActive(false);
                flashTimer = 0.0f;
                optionsRestoreFlash = false;
            }
        }

        if (optionsRestoreFlash2 == true)
        {
            OptionsMenu[1].SetActive(true);
        }
        else if (optionsRestoreFlash2 == false && optionsRestoreFlash == false)
        {
            OptionsMenu[1].SetActive(false);
        }

        if (gameplayUpgrade == true)
        {
            if (flashTimer <= flashTimerMax)
            {
                flashTimer += Time.deltaTime;
                GameplayMenu[0].SetActive(true);
            }
            else
            {
                GameplayMenu[0].SetActive(false);
                flashTimer = 0.0f;
                gameplayUpgrade = false;
            }
        }

        if (gameplayUpgrade2 == true)
        {
            GameplayMenu[0].SetActive(true);
        }
        else if (gameplayUpgrade2 == false && gameplayUpgrade == false)
        {
            GameplayMenu[0].SetActive(false);
        }

        if (gameplayLeaderboards == true)
        {
            if (flashTimer <= flashTimerMax)
            {
                flashTimer += Time.deltaTime;
                GameplayMenu[1].SetActive(true);
            }
            else
            {
                GameplayMenu[1].SetActive(false);
                flashTimer = 0.0f;
                gameplayLeaderboards = false;
            }
        }

        if (gameplayLeaderboards2 == true)
        {
            GameplayMenu[1].SetActive(true);
        }
        else if (gameplayLeaderboards2 == false && gameplayLeaderboards == false)
        {
            GameplayMenu[1].SetActive(false);
        }

        // GameplayMenu[2] has only a timed flash; unlike slots 0, 1 and 3, nothing here hides it
        // while its flag is false, so it keeps whatever state the flash or other code left it in.
        if (gameplayPlay == true)
        {
            if (flashTimer <= flashTimerMax)
            {
                flashTimer += Time.deltaTime;
                GameplayMenu[2].SetActive(true);
            }
            else
            {
                GameplayMenu[2].SetActive(false);
                flashTimer = 0.0f;
                gameplayPlay = false;
            }
        }

        if (gameplayBack == true)
        {
            if (flashTimer <= flashTimerMax)
            {
                flashTimer += Time.deltaTime;
                GameplayMenu[3].SetActive(true);
            }
            else
            {
                GameplayMenu[3].SetActive(false);
                flashTimer = 0.0f;
                gameplayBack = false;
            }
        }

        if (gameplayBack2 == true)
        {
            GameplayMenu[3].SetActive(true);
        }
        else if (gameplayBack2 == false && gameplayBack == false)
        {
            GameplayMenu[3].SetActive(false);
        }

        // Pause and thanks slots follow the same pattern: set the plain flag for a single pulse,
        // about half a second at the default flashTimerMax, and the 2 flag for a held highlight.
        if (pauseResume == true)
        {
            if (flashTimer <= flashTimerMax)
            {
                flashTimer += Time.deltaTime;
                PauseMenu[0].SetActive(true);
            }
            else
            {
                PauseMenu[0].SetActive(false);
                flashTimer = 0.0f;
                pauseResume = false;
            }
        }

        if (pauseResume2 == true)
        {
            PauseMenu[0].SetActive(true);
        }
        else if (pauseResume2 == false && pauseResume == false)
        {
            PauseMenu[0].SetActive(false);
        }

        if (pauseEndRound == true)
        {
            if (flashTimer <= flashTimerMax)
            {
                flashTimer += Time.deltaTime;
                PauseMenu[1].SetActive(true);
            }
            else
            {
                PauseMenu[1].SetActive(false);
                flashTimer = 0.0f;
                pauseEndRound = false;
            }
        }

        if (pauseEndRound2 == true)
        {
            PauseMenu[1].SetActive(true);
        }
        else if (pauseEndRound2 == false && pauseEndRound == false)
        {
            PauseMenu[1].SetActive(false);
        }

        if (thanksMenuExit == true)
        {
            if (flashTimer <= flashTimerMax)
            {
                flashTimer += Time.deltaTime;
                ThanksMenu[0].SetActive(true);
            }
            else
            {
                ThanksMenu[0].SetActive(false);
                flashTimer = 0.0f;
                thanksMenuExit = false;
            }
        }

        // The else-if keeps ThanksMenu[0] hidden every frame while neither of its flags is set,
        // even if another script activated the object directly.
        if (thanksMenuExit2 == true)
        {
            ThanksMenu[0].SetActive(true);
        }
        else if (thanksMenuExit2 == false && thanksMenuExit == false)
        {
            ThanksMenu[0].SetActive(false);
        }
    }
}
