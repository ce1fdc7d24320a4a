/*
 * Runs the game's menu layer from one MonoBehaviour. Start loads saved settings and hides every
 * panel behind the splash, and Update then runs each frame as a chain of flag-driven, timed
 * transitions followed by controller navigation for whichever panel is active. Other scripts and
 * on-screen buttons request changes by setting the public static flags or by calling
 * ButtonPressed. Update consumes those flags, swaps the active panel partway through a shared
 * transitionTimer, and raises TransitionSystem.moveUnPause when a flow finishes. Menu highlights
 * follow static selection indices, Steam achievements are checked on request against SaveManager
 * and Gameplay counters, and SetGamePause only acts while a round is running.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Steamworks;

/// <summary>
/// Most state is static, so other scripts can reach it without a reference. Static values belong to
/// the class rather than the object, so a later instance or a reloaded scene sees whatever the
/// previous one left behind.
/// </summary>
public class GUIManager : MonoBehaviour
{
	/// <summary>
	/// Request and status flags shared with other scripts. openOptions, startGame, backMenu,
	/// backGameplay, openUpgrade, closeTransition and endRound each start a timed flow in Update
	/// that clears its own flag when it finishes. disableTouch blocks ButtonPressed and all menu
	/// navigation while a flow runs. The switch...Down flags are cleared only here, when
	/// resetAllButtons is raised.
	/// </summary>
	public static bool openVideo = false, openControls = false, openOptions = false, startGame = false, backMenu = false, backGameplay = false, openUpgrade = false, closeTransition = false, disableTouch = false, endRound = false, mouseVisible = false, usingController = true, usingTouch = false, resetFlash = false, achievementUpgradesCheck = false, achievementEndRoundCheck = false, destroyTraffic = false, playOnce = false, boundsRefresh = false, resetAllButtons = false, switchVibrate = false, switchLeftDown = false, switchRightDown = false, switchUpDown = false, switchDownDown = false, switchZLDown = false, switchZRDown = false, switchPlusDown = false, switchMinusDown = false, switchADown = false, switchBDown = false, switchYDown = false, leaderTransition = false, leaderTransitionCarryOn = false;
    /// <summary>
    /// Seconds spent in the leaderboard flow. It returns to zero when that flow ends, either after
    /// 15 seconds or when leaderTransitionCarryOn is set.
    /// </summary>
    public static float leadertransitionTimer = 0;

    //MENU--------
    [Header("MISSILE COMMAND")]
    public GameObject borderGraphicsMain;
    [Header("CYSANEX STUDIOS MENUS")] 
	public GameObject mainMenu, optionsMenu, gameGUI, splash, pauseMenu, crossHair, steamManager;
	/// <summary>
	/// Frame-time multiplier rewritten at the top of every Update as deltaTime × 60. It is about 1
	/// at 60 fps and about 2 at 30 fps (0.0333 × 60).
	/// </summary>
	public static float scaler = 0;
	/// <summary>
	/// joystickTimer limits how fast menu navigation repeats, and mouseMove counts seconds without
	/// mouse movement. transitionTimer is the single clock shared by every timed menu flow, so
	/// those flows expect to run one at a time; two running together would both add to it in the
	/// same frame.
	/// </summary>
	private float joystickTimer = 0, mouseMove = 0, transitionTimer = 0;
	/// <summary>
	/// splashBool stays true until the splash flow finishes. transitionBool makes that flow start
	/// the screen transition only once.
	/// </summary>
	private bool splashBool = true, transitionBool = false;
    /// <summary>
    /// exitTimer counts down from 2.5 seconds once the quit flow begins. The menu is hidden when it
    /// falls to 1.25, and the application quits at zero.
    /// </summary>
    private float splashTimer = 0, exitTimer = 2.5f;
    /// <summary>
    /// Menu entry objects whose first child is the highlight shown when that entry is selected,
    /// plus the volume bars and arrows of the options screen.
    /// </summary>
    public GameObject musicBar, musicArrows, audioBar, audioArrows, mainMenuPlay, mainMenuTutorial, mainMenuOptions, mainMenuQuit, optionsMenuLanguage, languageArrows, optionsMenuSFX, optionsMenuSFXText, optionsMenuMusic, optionsMenuMusicText, optionsMenuVibrate, optionsMenuBack, gameplayMenuUpgrade, gameplayMenuLeaders, gameplayMenuPlay, gameplayMenuBack;
    public TextMesh optionsMenuVibrateText;
    public GameObject pauseMenuResume, pauseMenuEndRound;
    public AudioSource GameMusicPlayer;
    /// <summary>
    /// Highlighted entry per menu. The main menu uses 1, 3 and 4. The options menu uses 0 to 3 and
    /// 7 (Back), and starts on Back. The gameplay menu uses 1 to 4 and starts on 3.
    /// </summary>
    public static float mainMenuSelected = 1, optionsMenuSelected = 7, gameplayMenuSelected = 3;
    /// <summary>
    /// exitBool starts the quit countdown. musicStartD makes the start-up music request fire once.
    /// </summary>
    private bool exitBool = false, musicStartD = true;
    private float musicStartDelay = 0;

    //Achievements bools for Steam
    //---
    private bool CheckIt, MC_ach500 = false, MC_ach1000 = false, MC_ach2500 = false, MC_ach5000 = false, MC_ach7500 = false, MC_ach10000 = false, MC_ach15000 = false, MC_ach50000t = false, MC_ach250000t = false, MC_ach500000t = false, MC_achOutsmarted = false, MC_achOutsmartedAlot = false, MC_1000enemies = false, MC_100cities = false, MC_50powerups = false;
    /// <summary>
    /// Latches for the upgrade-level achievements, read and set by AchievementUpgradesCheck.
    /// </summary>
    private bool MC_achMaxPower = false, MC_achMaxSpeed = false, MC_achMaxReload = false, MC_achMaxRebuild = false, MC_achMaxUpgrades = false;
    //---

    public static int playButton = 0;
    //-----

    //UPGRADING
    public static float upgradeMenuSelected = 0;
    //-------

    //PAUSE & END ROUND
    float trafficTime = 0, missileSpawnTimer = 0;
    /// <summary>
    /// Input Manager button and axis names. Input.GetButtonDown and Input.GetAxis throw if a name
    /// is not defined in the project's input settings.
    /// </summary>
    private string abutton = "A Button", bbutton = "B Button", startbutton = "Start Button", dpadVert = "VerticalDpad", dpadHori = "HorizontalDpad";
    /// <summary>
    /// Pause menu entry: 1 is Resume and 2 is End Round. It is reset to 1 whenever the pause panel
    /// is closed through Resume or the end-round flow.
    /// </summary>
    public static float pauseMenuSelected = 1;
    /// <summary>
    /// Prefabs spawned at random at the origin as background activity while no round runs and
    /// neither the gameplay screen nor the upgrade screen is showing.
    /// </summary>
    public GameObject[] missileToSpawn;
    //------------

    public static int enableStuffOnce = 0;

    /// <summary>
    /// Upgrade panel and its entries. The selection index maps Back to 0, Power to 1, Reload to 2,
    /// Speed to 3 and Rebuild to 4, both for highlighting and for spending.
    /// </summary>
    public GameObject upgradeMenu, upgradeMenuPower, upgradeMenuSpeed, upgradeMenuReload, upgradeMenuRebuild, upgradeMenuBack;

    /// <summary>
    /// Marker transforms that are moved to the top-left and top-right of the view whenever the
    /// bounds are refreshed.
    /// </summary>
    public Transform enemiesBounds_LeftObject, enemiesBounds_RightObject;

    /// <summary>
    /// World-space x limits copied from the two markers and exposed as statics for other scripts.
    /// </summary>
    public static float enemiesBounds_Left, enemiesBounds_Right;

    [Header("DEBUG MENUS")]
    public bool debugEnable;
    public GameObject[] debugPowerups;
    public bool skipSplash;
    public bool manyPoints;
    public bool resetGamesPlayed;

    /// <summary>
    /// leaderboardHold ignores repeated Leaderboard button presses until the delayed LeaderBoards
    /// call clears it. transitionOnce makes the leaderboard flow reset the gameplay selection only
    /// once. earnWhileInGame records that the upgrade screen was opened from gameplay, so Back
    /// returns there instead of to the main menu.
    /// </summary>
    private bool leaderboardHold = false, transitionOnce = false, earnWhileInGame = false;

    /// <summary>
    /// Leaves only the splash and the border graphics visible and sets disableTouch. No button or
    /// navigation input acts until the splash flow in Update clears that flag.
    /// </summary>
    void Start()
    {
        splash.SetActive(true);

        SaveManager.LoadData();
        // timesOpened is incremented only after LoadData and is saved immediately, so the count
        // builds on the stored value.
        SaveManager.timesOpened++;
        SaveManager.SaveData();

        // Asks the first Update to place the enemy bound markers and work out their x limits.
        boundsRefresh = true;

        // Applies the loaded vertical-sync setting, so this call must come after LoadData.
        SetScreenParameters();

        //DISABLE BUTTONS AFTER INTRO
        disableTouch = true;
        // Asks AudioManager to apply the volumes that were just loaded.
        AudioManager.setVol = true;

        mainMenu.SetActive(false);
        optionsMenu.SetActive(false);
        gameGUI.SetActive(false);
        upgradeMenu.SetActive(false);
        pauseMenu.SetActive(false);
        borderGraphicsMain.SetActive(true);
    }

    /// <summary>
    /// With vertical sync on (setting 1), passing -1 leaves the frame rate to the display's sync.
    /// Any other value turns vSync off and caps the frame rate at 60. The method is public and
    /// static, so it can be called without an instance.
    /// </summary>
    public static void SetScreenParameters()
    {
        if (SaveManager.verticalSync == 1)
        {
            QualitySettings.vSyncCount = 1;
            Application.targetFrameRate = -1;
        }
        else
        {
            QualitySettings.vSyncCount = 0;
            Application.targetFrameRate = 60;
        }
    }

    void OnApplicationPause(bool isPaused)
    {
    }

    void OnApplicationFocus(bool pauseStatus)
    {
    }

    //MODE CONDITIONS

    public void ButtonPressed(string name)
    {
        // Entry point for on-screen buttons, which pass their own name. Every name is ignored
        // while disableTouch is set by a running flow, and a name with no matching case does
        // nothing.
        if (!disableTouch)
        {
            switch (name)
            {
                case "MainPlayButton":
                    StartGame();
                    break;
                case "Options":
                    OpenOptions();
                    break;
                case "ExitGame":
                    ExitGame();
                    break;
                case "Back":
                    Back();
                    break;
                case "Lang_ArrowLeft":
                    LangLeft();
                    break;
                case "Lang_ArrowRight":
                    LangRight();
                    break;
                case "SFX_Toggle":
                    SFXToggle();
                    break;
                case "Music_Toggle":
                    MusicToggle();
                    break;
                case "VibrateToggle":
                    VibrateToggle();
                    break;
                case "LeaderBoards":
                    // The overlay opens 0.1 seconds later, because Invoke calls LeaderBoards by
                    // name after that delay. Until that call clears leaderboardHold, further
                    // presses are dropped, so a double tap opens the overlay once.
                    if (!leaderboardHold)
                    {
                        leaderboardHold = true;
                        ButtonActivators.gameplayLeaderboards = true;
                        Invoke("LeaderBoards", 0.1f);
                    }						
                    break;
                case "Upgrade":
                    ButtonActivators.gameplayUpgrade = true;
                    OpenUpgrade();
                    break;
                case "Pause":
                    SetGamePause(true);
                    break;
                case "PauseMenuResume":
                    PauseMenuResume();
                    break;
                case "PauseMenuEndRound":
                    PauseMenuEndRound();
                    break;
                // The upgrade buttons only raise a request flag on UpgradeMenu; nothing is spent
                // in this class.
                case "UpgradePower":
                    UpgradeMenu.spendPower = true;
                    break;
                case "UpgradeSpeed":
                    UpgradeMenu.spendSpeed = true;
                    break;
                case "UpgradeReload":
                    UpgradeMenu.spendReload = true;
                    break;
                case "UpgradeRebuild":
                    UpgradeMenu.spendRebuild = true;
                    break;
            }
        }
    }

    /// <summary>
    /// Starts a round from whichever screen is showing, through the startGame flow in Update.
    /// Starting from the gameplay screen also hides the border graphics at once. With neither panel
    /// active, the method does nothing.
    /// </summary>
    void StartGame()
    {
        if (mainMenu.activeSelf)
        {
            startGame = true;
            AudioManager.Instance.PlayMenuSelected();
            ButtonActivators.mainPlayButtonFlash = true;
            TransitionSystem.startTransition = true;
        }
        else if (gameGUI.activeSelf)
        {
            // From the gameplay screen the border goes away immediately; the startGame flow also
            // hides it again from 0.5 seconds on.
            startGame = true;
            AudioManager.Instance.PlayMenuSelected();
            ButtonActivators.gameplayPlay = true;
            TransitionSystem.startTransition = true;
            borderGraphicsMain.SetActive(false);
        }
    }

    /// <summary>
    /// Begins the options flow. The panels are swapped in Update half a second later, after the
    /// screen transition has started.
    /// </summary>
    void OpenOptions()
    {
        openOptions = true;
        AudioManager.Instance.PlayMenuSelected();
        ButtonActivators.optionsFlash = true;
        TransitionSystem.startTransition = true;
    }

    /// <summary>
    /// Destroys the Steam manager object and saves before the exit countdown starts, then asks
    /// AudioManager to turn music off. Update quits once exitTimer reaches zero.
    /// </summary>
    void ExitGame()
    {
        Destroy(steamManager);
        SaveManager.SaveData();
        exitBool = true;
        AudioManager.Instance.PlayMenuSelected();
        ButtonActivators.exitFlash = true;
        AudioManager.turnOffMusic = true;
        TransitionSystem.startTransitionExit = true;
    }

    /// <summary>
    /// Decides what Back means from the active panel, checked in this order. The options and
    /// upgrade panels both go through backMenu, and the gameplay screen goes through backGameplay
    /// only while no round is running. Whether backMenu lands on the main menu or on the gameplay
    /// screen depends on earnWhileInGame.
    /// </summary>
    void Back()
    {
        if (optionsMenu.gameObject.activeSelf)
        {
            AudioManager.Instance.PlayMenuSelected();
            TransitionSystem.startTransition = true;
            ButtonActivators.playerSelectBackFlash = true;
            ButtonActivators.optionsBackFlash = true;
            backMenu = true;
        }
        else if (upgradeMenu.activeSelf)
        {
            AudioManager.Instance.PlayMenuSelected();
            TransitionSystem.startTransition = true;
            ButtonActivators.gameplayBack = true;
            backMenu = true;
        }
        //Back Button in Game
        else if (gameGUI.gameObject.activeSelf && !Gameplay.gameOn)
        {
            AudioManager.Instance.PlayMenuSelected();
            TransitionSystem.startTransition = true;
            ButtonActivators.gameplayBack = true;
            backGameplay = true;
        }

    }

    /// <summary>
    /// Steps the saved language index down through the range 0 to 9 with wrap-around, so 0 goes to
    /// 9.
    /// </summary>
    public void LangLeft()
    {
        if (SaveManager.language > 0)
        {
            SaveManager.language -= 1;
        }
        else
        {
            SaveManager.language = 9;
        }
        AudioManager.Instance.PlayMenuClick();
    }

    /// <summary>
    /// Steps the saved language index up through the same ten values with wrap-around, so 9 goes to
    /// 0.
    /// </summary>
    public void LangRight()
    {
        if (SaveManager.language < 9)
        {
            SaveManager.language += 1;
        }
        else
        {
            SaveManager.language = 0;
        }
        AudioManager.Instance.PlayMenuClick();
    }

    /// <summary>
    /// Flips the saved effects volume between 1 and 0 and recolours its label: 174,201,229 marks on
    /// and 90,91,90 marks off. The click plays only when turning sound on. setVol asks AudioManager
    /// to apply the new volume in both cases.
    /// </summary>
    public void SFXToggle()
    {
        if (SaveManager.audioVolume == 1)
        {
            optionsMenuSFXText.GetComponent<TextMesh>().color = new Color32(90, 91, 90, 255);
            SaveManager.audioVolume = 0;
        }
        else
        {
            SaveManager.audioVolume = 1;
            optionsMenuSFXText.GetComponent<TextMesh>().color = new Color32(174, 201, 229, 255);
            AudioManager.Instance.PlayMenuClick();
        }
        AudioManager.setVol = true;
    }

    /// <summary>
    /// Same pattern as SFXToggle, applied to the saved music volume and its label.
    /// </summary>
    public void MusicToggle()
    {
        if (SaveManager.musicVolume == 1)
        {
            optionsMenuMusicText.GetComponent<TextMesh>().color = new Color32(90, 91, 90, 255);
            SaveManager.musicVolume = 0;
        }
        else
        {
            optionsMenuMusicText.GetComponent<TextMesh>().color = new Color32(174, 201, 229, 255);
            SaveManager.musicVolume = 1;
            AudioManager.Instance.PlayMenuClick();
        }
        AudioManager.setVol = true;
    }

    /// <summary>
    /// Flips the saved vibrate setting between 0 and 1, using the same two label colours for on and
    /// off. Turning vibration on also raises ControllerVibrate.vibrate once. The click plays in
    /// both directions.
    /// </summary>
    public void VibrateToggle()
    {
        if (SaveManager.vibrate == 0)
        {
            optionsMenuVibrateText.GetComponent<TextMesh>().color = new Color32(174, 201, 229, 255);
            SaveManager.vibrate = 1;
            ControllerVibrate.vibrate = true;
        }
        else
        {
            optionsMenuVibrateText.GetComponent<TextMesh>().color = new Color32(90, 91, 90, 255);
            SaveManager.vibrate = 0;
        }
        AudioManager.Instance.PlayMenuClick();
    }

    /// <summary>
    /// Begins the upgrade flow and sets earnWhileInGame. That flag later makes the backMenu flow
    /// return to the gameplay screen rather than the main menu.
    /// </summary>
    void OpenUpgrade()
    {
        openUpgrade = true;
        earnWhileInGame = true;
        AudioManager.Instance.PlayMenuSelected();
        TransitionSystem.startTransition = true;
    }

    /// <summary>
    /// Opens the Steam overlay's leaderboard page only when Steam is initialised; otherwise it just
    /// plays the selection sound. Clearing leaderboardHold here lets the Leaderboard button work
    /// again.
    /// </summary>
    public void LeaderBoards()
    {
        if (SteamManager.Initialized)
        {
            SteamFriends.ActivateGameOverlay("Leaderboards");
        }
        AudioManager.Instance.PlayMenuSelected();
        leaderboardHold = false;
    }

    /// <summary>
    /// Hides the pause panel, resets its selection to Resume and asks Gameplay to resume by raising
    /// gameUnPause.
    /// </summary>
    void PauseMenuResume()
    {
        pauseMenu.SetActive(false);
        pauseMenuSelected = 1;
        Gameplay.gameUnPause = true;
        ButtonActivators.pauseResume = true;
        AudioManager.Instance.PlayMenuSelected();
    }

    /// <summary>
    /// Raises gameUnPause and starts the endRound flow; that flow hides the pause panel and resets
    /// its selection in Update.
    /// </summary>
    void PauseMenuEndRound()
    {
        Gameplay.gameUnPause = true;
        endRound = true;
        ButtonActivators.pauseEndRound = true;
        AudioManager.Instance.PlayMenuSelected();
    }

    /// <summary>
    /// Unlocks the maximum-level achievements: one for each upgrade level at 5 or more, and one for
    /// all four together at 20 or more. For each, Steam is asked whether the achievement is already
    /// unlocked, SetAchievement is called only if it is not, and the local latch then skips it for
    /// the rest of the session. StoreStats runs once at the end to send any changes.
    /// </summary>
    public void AchievementUpgradesCheck()
    {
        if (SaveManager.powerLevel >= 5 && !MC_achMaxPower)
        {
            SteamUserStats.GetAchievement("MC_achMaxPower", out CheckIt);
            if (CheckIt == false)
            {
                SteamUserStats.SetAchievement("MC_achMaxPower");
            }
            MC_achMaxPower = true;
        }
        if (SaveManager.speedLevel >= 5 && !MC_achMaxSpeed)
        {
            SteamUserStats.GetAchievement("MC_achMaxSpeed", out CheckIt);
            if (CheckIt == false)
            {
                SteamUserStats.SetAchievement("MC_achMaxSpeed");
            }
            MC_achMaxSpeed = true;
        }
        if (SaveManager.reloadLevel >= 5 && !MC_achMaxReload)
        {
            SteamUserStats.GetAchievement("MC_achMaxReload", out CheckIt);
            if (CheckIt == false)
            {
                SteamUserStats.SetAchievement("MC_achMaxReload");
            }
            MC_achMaxReload = true;
        }
        if (SaveManager.rebuildLevel >= 5 && !MC_achMaxRebuild)
        {
            SteamUserStats.GetAchievement("MC_achMaxRebuild", out CheckIt);
            if (CheckIt == false)
            {
                SteamUserStats.SetAchievement("MC_achMaxRebuild");
            }
            MC_achMaxRebuild = true;
        }
        // Sum of the four levels. For example 5 + 5 + 4 + 5 gives 19 and does not unlock; raising
        // the third level to 5 gives 20, which does.
        if (SaveManager.powerLevel + SaveManager.speedLevel + SaveManager.reloadLevel + SaveManager.rebuildLevel >= 20 && !MC_achMaxUpgrades)
        {
            SteamUserStats.GetAchievement("MC_achMaxUpgrades", out CheckIt);
            if (CheckIt == false)
            {
                SteamUserStats.SetAchievement("MC_achMaxUpgrades");
            }
            MC_achMaxUpgrades = true;
        }
        SteamUserStats.StoreStats();
    }

    /// <summary>
    /// Checked after a round. The seven score thresholds use this round's Gameplay.playerScore, the
    /// next three use the saved totalPointsEarned, and the rest use other saved counters. Several
    /// thresholds can pass in one call: a score of 2600 unlocks the 500, 1000 and 2500 entries
    /// together.
    /// </summary>
    public void AchievementEndRoundCheck()
    {
        //SCORES
        if (Gameplay.playerScore >= 500 && !MC_ach500)
        {
            SteamUserStats.GetAchievement("MC_ach500", out CheckIt);
            if (CheckIt == false)
            {
                SteamUserStats.SetAchievement("MC_ach500");
            }
            MC_ach500 = true;
        }
        if (Gameplay.playerScore >= 1000 && !MC_ach1000)
        {
            SteamUserStats.GetAchievement("MC_ach1000", out CheckIt);
            if (CheckIt == false)
            {
                SteamUserStats.SetAchievement("MC_ach1000");
            }
            MC_ach1000 = true;
        }
        if (Gameplay.playerScore >= 2500 && !MC_ach2500)
        {
            SteamUserStats.GetAchievement("MC_ach2500", out CheckIt);
            if (CheckIt == false)
            {
                SteamUserStats.SetAchievement("MC_ach2500");
            }
            MC_ach2500 = true;
        }
        if (Gameplay.playerScore >= 5000 && !MC_ach5000)
        {
            SteamUserStats.GetAchievement("MC_ach5000", out CheckIt);
            if (CheckIt == false)
            {
                SteamUserStats.SetAchievement("MC_ach5000");
            }
            MC_ach5000 = true;
        }
        if (Gameplay.playerScore >= 7500 && !MC_ach7500)
        {
            SteamUserStats.GetAchievement("MC_ach7500", out CheckIt);
            if (CheckIt == false)
            {
                SteamUserStats.SetAchievement("MC_ach7500");
            }
            MC_ach7500 = true;
        }
        if (Gameplay.playerScore >= 10000 && !MC_ach10000)
        {
            SteamUserStats.GetAchievement("MC_ach10000", out CheckIt);
            if (CheckIt == false)
            {
                SteamUserStats.SetAchievement("MC_ach10000");
            }
            MC_ach10000 = true;
        }
        if (Gameplay.playerScore >= 15000 && !MC_ach15000)
        {
            SteamUserStats.GetAchievement("MC_ach15000", out CheckIt);
            if (CheckIt == false)
            {
                SteamUserStats.SetAchievement("MC_ach15000");
            }
            MC_ach15000 = true;
        }
        //TOTALS
        if (SaveManager.totalPointsEarned >= 50000 && !MC_ach50000t)
        {
            SteamUserStats.GetAchievement("MC_ach50000t", out CheckIt);
            if (CheckIt == false)
            {
                SteamUserStats.SetAchievement("MC_ach50000t");
            }
            MC_ach50000t = true;
        }
        if (SaveManager.totalPointsEarned >= 250000 && !MC_ach250000t)
        {
            SteamUserStats.GetAchievement("MC_ach250000t", out CheckIt);
            if (CheckIt == false)
            {
                SteamUserStats.SetAchievement("MC_ach250000t");
            }
            MC_ach250000t = true;
        }
        if (SaveManager.totalPointsEarned >= 500000 && !MC_ach500000t)
        {
            SteamUserStats.GetAchievement("MC_ach500000t", out CheckIt);
            if (CheckIt == false)
            {
                SteamUserStats.SetAchievement("MC_ach500000t");
            }
            MC_ach500000t = true;
        }
        //COMBOS
        if (SaveManager.outsmarted >= 1 && !MC_achOutsmarted)
        {
            SteamUserStats.GetAchievement("MC_achOutsmarted", out CheckIt);
            if (CheckIt == false)
            {
                SteamUserStats.SetAchievement("MC_achOutsmarted");
            }
            MC_achOutsmarted = true;
        }
        if (SaveManager.outsmarted >= 15 && !MC_achOutsmartedAlot)
        {
            SteamUserStats.GetAchievement("MC_achOutsmartedAlot", out CheckIt);
            if (CheckIt == false)
            {
                SteamUserStats.SetAchievement("MC_achOutsmartedAlot");
            }
            MC_achOutsmartedAlot = true;
        }
        // Adds the five saved destruction counters; together they must reach 1000.
        if (SaveManager.missilesDestroyed + SaveManager.missilesLargeDestroyed + SaveManager.missilesSmallDestroyed + SaveManager.planesDestroyed + SaveManager.smartBombsDestroyed >= 1000 && !MC_1000enemies)
        {
            SteamUserStats.GetAchievement("MC_1000enemies", out CheckIt);
            if (CheckIt == false)
            {
                SteamUserStats.SetAchievement("MC_1000enemies");
            }
            MC_1000enemies = true;
        }
        // The saved cities-lost and power-ups counters are compared against 100 and 50.
        if (SaveManager.citiesLost >= 100 && !MC_100cities)
        {
            SteamUserStats.GetAchievement("MC_100cities", out CheckIt);
            if (CheckIt == false)
            {
                SteamUserStats.SetAchievement("MC_100cities");
            }
            MC_100cities = true;
        }
        if (SaveManager.powerupsObtained >= 50 && !MC_50powerups)
        {
            SteamUserStats.GetAchievement("MC_50powerups", out CheckIt);
            if (CheckIt == false)
            {
                SteamUserStats.SetAchievement("MC_50powerups");
            }
            MC_50powerups = true;
        }
        // A single StoreStats call sends every SetAchievement made above.
        SteamUserStats.StoreStats();
    }

    /// <summary>
    /// Runs each frame as a series of independent blocks in a fixed order: housekeeping first, then
    /// the timed transition flows, then navigation for each active panel, then input-mode and
    /// crosshair handling. Each flow is started by a flag set elsewhere and ends by clearing that
    /// flag and zeroing transitionTimer. Most flows also re-enable input and raise
    /// TransitionSystem.moveUnPause when they end.
    /// </summary>
    void Update()
    {
        // Clears every switch...Down flag at the top of this Update whenever another script asks
        // for it, then lowers the request itself.
        if (resetAllButtons)
        {
            switchLeftDown = false;
            switchRightDown = false;
            switchUpDown = false;
            switchDownDown = false;
            switchZLDown = false;
            switchZRDown = false;
            switchPlusDown = false;
            switchMinusDown = false;
            switchADown = false;
            switchBDown = false;
            switchYDown = false;
            resetAllButtons = false;
        }

        scaler = Time.deltaTime * 60;

        // Leaderboard flow. Half a second in, the gameplay menu selection returns to Play (3),
        // once per flow. The flow ends after 15 seconds, or as soon as leaderTransitionCarryOn is
        // set.
        if (leaderTransition)
        {
            leadertransitionTimer += Time.deltaTime;
            if (leadertransitionTimer >= 0.5f && !transitionOnce)
            {
                gameplayMenuSelected = 3;
                transitionOnce = true;
            }
            if (leadertransitionTimer >= 15 || leaderTransitionCarryOn)
            {
                leaderTransition = false;
                leaderTransitionCarryOn = false;
                leadertransitionTimer = 0;
                transitionOnce = false;
                TransitionSystem.moveUnPause = true;
            }
        }

        // Background spawning. Random.Range with ints excludes its upper bound, so the index stays
        // within missileToSpawn. The next delay is a random float between 0.05 and 2 seconds.
        if (!Gameplay.gameOn && !gameGUI.activeSelf && !upgradeMenu.activeSelf)
        {
            missileSpawnTimer -= Time.deltaTime;
            if (missileSpawnTimer <= 0)
            {
                int rando = Random.Range(0, missileToSpawn.Length);
                Instantiate(missileToSpawn[rando], new Vector3(0, 0, 0), Quaternion.identity);
                missileSpawnTimer = Random.Range(0.05f, 2f);
            }
        }

        // Places the markers 5% in from each side of the view, at its top edge, and keeps their
        // world x values. This runs once per request.
        if (boundsRefresh)
        {
            enemiesBounds_LeftObject.position = Camera.main.ViewportToWorldPoint(new Vector3(0.05f, 1f, 0));
            enemiesBounds_Left = enemiesBounds_LeftObject.position.x;
            enemiesBounds_RightObject.position = Camera.main.ViewportToWorldPoint(new Vector3(0.95f, 1f, 0));
            enemiesBounds_Right = enemiesBounds_RightObject.position.x;
            boundsRefresh = false;
        }

        // playButton follows the active screen. The gameplay check comes second, so its value of 3
        // wins if both panels are active.
        if (mainMenu.gameObject.activeSelf)
        {
            playButton = 1;
        }
        if (gameGUI.gameObject.activeSelf)
        {
            playButton = 3;
        }

        // Fires the music start once, on the first frame on which at least 0.01 seconds have built
        // up, and only if music is enabled in the save.
        if (musicStartD)
        {
            musicStartDelay += Time.deltaTime;
            if (musicStartDelay >= 0.01f)
            {
                if (SaveManager.musicEnabled == 1)
                {
                    AudioManager.musicShortGo = true;
                }
                musicStartDelay = 0;
                musicStartD = false;
            }
        }

        // Achievement checks are requested by flag and run here, so callers need no reference to
        // this object. Each flag is lowered after one check.
        if (achievementUpgradesCheck)
        {
            AchievementUpgradesCheck();
            achievementUpgradesCheck = false;
        }
        if (achievementEndRoundCheck)
        {
            AchievementEndRoundCheck();
            achievementEndRoundCheck = false;
        }

        // destroyTraffic stays raised for about one second after it is set; then this block clears
        // it and resets its timer.
        if (destroyTraffic)
        {
            trafficTime += Time.deltaTime;
            if (trafficTime >= 1f)
            {
                destroyTraffic = false;
                trafficTime = 0f;
            }
        }

        //BACK BUTTON
        if (Input.GetKeyUp(KeyCode.Escape) || Input.GetButtonDown(bbutton) || Input.GetKeyDown("b"))
        {
            // Escape release is read both here and by the pause block below. Back runs only while
            // no round is on, and SetGamePause returns at once when no round is on. A single
            // Escape therefore either goes back in the menus or toggles pause during a round,
            // never both.
            if (!disableTouch && !Gameplay.gameOn)
            {
                Back();
            }
        }
        //START BUTTON
        if (Input.GetKeyUp(KeyCode.Escape) || Input.GetButtonDown(startbutton) || Input.GetKeyDown("p"))
        {
            // Toggles pause from Escape, the Start button or the P key. SetGamePause ignores the
            // request while no round is running.
            if (!disableTouch)
            {
                if (!Gameplay.gamePause)
                {
                    SetGamePause(true);
                }
                else
                {
                    SetGamePause(false);
                }
            }
        }

        // resetFlash is raised by navigation later in Update. It stays set from that point until
        // this line in the next frame, so any script updating in between sees it.
        if (resetFlash)
        {
            resetFlash = false;
        }

        //-------------MENU TRANSITION
        if (openOptions)
        {
            // From 0.5 seconds the options panel replaces the main menu, and its bars and label
            // colours are refreshed from the save. This repeats every frame until 0.75 seconds,
            // when the flow ends and input returns.
            disableTouch = true;
            transitionTimer += Time.deltaTime;
            if (transitionTimer >= 0.5f) {
				optionsMenu.gameObject.SetActive (true);
				mainMenu.gameObject.SetActive (false);
				audioBar.transform.localScale = new Vector3(SaveManager.audioVolume, 1, 1);
				musicBar.transform.localScale = new Vector3(SaveManager.musicVolume, 1, 1);
                if (SaveManager.vibrate == 1)
                {
                    optionsMenuVibrateText.GetComponent<TextMesh>().color = new Color32(174, 201, 229, 255);
                }
                else
                {
                    optionsMenuVibrateText.GetComponent<TextMesh>().color = new Color32(90, 91, 90, 255);
                }

                if (SaveManager.audioVolume == 1)
                {
                    optionsMenuSFXText.GetComponent<TextMesh>().color = new Color32(174, 201, 229, 255);
                }
                else
                {
                    optionsMenuSFXText.GetComponent<TextMesh>().color = new Color32(90, 91, 90, 255);
                }


                if (SaveManager.musicVolume == 1)
                {
                    optionsMenuMusicText.GetComponent<TextMesh>().color = new Color32(174, 201, 229, 255);
                }
                else
                {
                    optionsMenuMusicText.GetComponent<TextMesh>().color = new Color32(90, 91, 90, 255);
                }

            }
            if (transitionTimer >= 0.75) {
				openOptions = false;
				transitionTimer = 0;
                disableTouch = false;
                TransitionSystem.moveUnPause = true;
            }

        }

        //CLOSE MENU
        if (closeTransition)
        {
            // Short closing flow: after 0.25 seconds it signals moveUnPause and ends.
            disableTouch = true;
            transitionTimer += Time.deltaTime;
            if (transitionTimer >= 0.25f)
            {
                TransitionSystem.moveUnPause = true;
                transitionTimer = 0;
                closeTransition = false;
            }
        }

        //BackMenu
        if (backMenu)
        {
            // The panel swap at 0.5 seconds runs only once, because it jumps transitionTimer to 5,
            // outside the window below 5. The flow then ends when the timer reaches 6. For
            // example, the swap happens at 0.5 s, the timer is set to 5, and the flow ends about
            // 1.5 s after it began.
            disableTouch = true;
            transitionTimer += Time.deltaTime;

            // Reached from the options or upgrade panel when the upgrade screen was not opened
            // from gameplay: show the main menu and save.
            if (!earnWhileInGame)
            {

                if (transitionTimer >= 0.5f && transitionTimer < 5) {
                    mainMenu.gameObject.SetActive(true);

                    optionsMenu.gameObject.SetActive(false);
					upgradeMenu.gameObject.SetActive (false);
                    borderGraphicsMain.SetActive(true);
                    SaveManager.SaveData();

                    transitionTimer = 5;
				}
				if (transitionTimer >= 6) {
					backMenu = false;
					transitionTimer = 0;
                    disableTouch = false;
                    TransitionSystem.moveUnPause = true;
                }

            }
            else
            {

                // Reached when the upgrade screen was opened from gameplay: return to the gameplay
                // screen with every other panel off. On finishing, the flow tells TransitionSystem
                // through specialAfterEarn and clears earnWhileInGame.
                if (transitionTimer >= 0.5f && transitionTimer < 5)
                {
                    mainMenu.gameObject.SetActive(false);
                    optionsMenu.gameObject.SetActive(false);
                    upgradeMenu.gameObject.SetActive(false);
                    borderGraphicsMain.SetActive(false);
                    gameGUI.gameObject.SetActive(true);
                    SaveManager.SaveData();
                    transitionTimer = 5;
                }
                if (transitionTimer >= 6)
                {
                    TransitionSystem.specialAfterEarn = true;
                    backMenu = false;
                    transitionTimer = 0;
                    disableTouch = false;
                    earnWhileInGame = false;
                    TransitionSystem.moveUnPause = true;
                }
            }
        }

        if (backGameplay)
        {
            // From 0.5 seconds this requests Gameplay's exit-to-menu sequence every frame until
            // Gameplay reports exitGameplayToMenuComplete. Only then is the main menu shown and
            // the timer jumped to 5, so the flow can end at 6. Until Gameplay reports completion,
            // the flow keeps waiting.
            disableTouch = true;
            transitionTimer += Time.deltaTime;
            if (transitionTimer >= 0.5f && transitionTimer < 5)
            {

                if (!Gameplay.exitGameplayToMenuComplete)
                {
                    Gameplay.exitGameplayToMenuStart = true;
                }
                else
                {
                    mainMenu.gameObject.SetActive(true);
                    optionsMenu.gameObject.SetActive(false);
                    borderGraphicsMain.SetActive(true);
                    gameGUI.gameObject.SetActive(false);
                    SaveManager.SaveData();
                    transitionTimer = 5;
                }

            }
            if (transitionTimer >= 6)
            {
                backGameplay = false;
                transitionTimer = 0;
                disableTouch = false;
                TransitionSystem.moveUnPause = true;
            }
        }

        //UPGRADE MENU
        if (openUpgrade)
        {
            // From 0.5 seconds the upgrade panel replaces the gameplay screen with Back (0)
            // selected; the flow ends at 0.75 seconds.
            disableTouch = true;
            transitionTimer += Time.deltaTime;
            if (transitionTimer >= 0.5f)
            {
                upgradeMenuSelected = 0;
                gameGUI.gameObject.SetActive(false);
                upgradeMenu.gameObject.SetActive(true);
            }
            if (transitionTimer >= 0.75)
            {
                openUpgrade = false;
                transitionTimer = 0;
                disableTouch = false;
                TransitionSystem.moveUnPause = true;
            }
        }

        //END ROUND
        if (endRound)
        {
            // transitionTimer is never negative here, so the pause panel is hidden and its
            // selection reset on every frame of this one-second flow.
            if (transitionTimer >= 0.0f)
            {
                pauseMenuSelected = 1;
                pauseMenu.SetActive(false);
            }
            disableTouch = true;
            transitionTimer += Time.deltaTime;
            if (transitionTimer >= 1)
            {
                transitionTimer = 0;
                endRound = false;
            }
        }

        //START GAME
        if (startGame)
        {
            // From 0.5 seconds the gameplay screen replaces the main menu, traffic clearing starts
            // and the crosshair is recentred, repeated every frame. From 1.0 seconds the round is
            // requested until Gameplay reports it is on. At 1.15 seconds the flow ends.
            disableTouch = true;
            transitionTimer += Time.deltaTime;
            if (transitionTimer >= 0.5f)
            {
                mainMenu.gameObject.SetActive(false);
                destroyTraffic = true;
                gameGUI.SetActive(true);
                borderGraphicsMain.SetActive(false);
                crossHair.transform.localPosition = new Vector3(0, 0, 0);
            }

            if (transitionTimer >= 1.0f && !Gameplay.gameOn)
            {
                Gameplay.roundStart = true;
            }

            if (transitionTimer >= 1.15)
            {
                startGame = false;
                transitionTimer = 0;
                disableTouch = false;
                TransitionSystem.moveUnPause = true;
            }

        }

        //EXIT BOOOL
        if (exitBool)
        {
            // exitTimer counts down from 2.5, so the main menu is hidden from 1.25 seconds after
            // the quit request, and Application.Quit runs once the timer reaches zero. Input stays
            // blocked for the whole countdown.
            if (exitTimer <= 1.25f)
            {
                mainMenu.gameObject.SetActive(false);
                destroyTraffic = true;
                TransitionSystem.moveUnPause = true;
            }
            exitTimer -= Time.deltaTime;
            disableTouch = true;
            if (exitTimer <= 0)
            {
                Application.Quit();
            }
        }

        //SPLASH SCREEN
        if (splashBool && SplashDual.goMainMenu)
        {
            // Waits until SplashDual.goMainMenu is set. On its first frame the flow starts the
            // screen transition once; at 0.6 seconds it swaps the splash for the main menu; at 1
            // second it unblocks input. splashBool then stays false, so this block never runs
            // again.
            splashTimer += Time.deltaTime;
            if (splashTimer >= 0.0f && !transitionBool)
            {
                TransitionSystem.startTransition = true;
                transitionBool = true;
            }
            if (splashTimer >= 0.6f)
            {
                splash.SetActive(false);
                mainMenu.SetActive(true);
            }
            if (splashTimer >= 1f)
            {
                splashBool = false;
                disableTouch = false;
                TransitionSystem.moveUnPause = true;
            }
        }

        // Moves the one-shot counter from 1 to 2; any other value is left alone.
        if (enableStuffOnce == 1)
        {
            enableStuffOnce = 2;
        }

        //SET MOUSE VISIBLE
        if (Input.GetAxis("Mouse X") == 0 && Input.GetAxis("Mouse Y") == 0)
        {
            // The cursor is marked hidden after 10 seconds without mouse movement. Any movement
            // shows it again and restarts the count.
            mouseMove += Time.deltaTime;
            if (mouseMove >= 10) {
                mouseVisible = false;
            }
        }
        else
        {
            mouseVisible = true;
            mouseMove = 0;
        }

        //MAIN MENU NAVIGATION CONTROLLER -----------------------------------------------------------------------------------------

        if (mainMenu.gameObject.activeSelf)
        {
            // Lights the highlight child of the selected main menu entry. There is no branch for
            // 2, so the tutorial entry's highlight is only ever switched off here.
            if (mainMenuSelected == 1)
            {
                mainMenuPlay.transform.GetChild(0).gameObject.SetActive(true);
                    mainMenuTutorial.transform.GetChild(0).gameObject.SetActive(false);
                    mainMenuOptions.transform.GetChild(0).gameObject.SetActive(false);
                    mainMenuQuit.transform.GetChild(0).gameObject.SetActive(false);
            }
            if (mainMenuSelected == 3)
            {
                mainMenuPlay.transform.GetChild(0).gameObject.SetActive(false);
                mainMenuTutorial.transform.GetChild(0).gameObject.SetActive(false);
                mainMenuOptions.transform.GetChild(0).gameObject.SetActive(true);
                mainMenuQuit.transform.GetChild(0).gameObject.SetActive(false);
            }
            if (mainMenuSelected == 4)
            {
                mainMenuPlay.transform.GetChild(0).gameObject.SetActive(false);
                mainMenuTutorial.transform.GetChild(0).gameObject.SetActive(false);
                mainMenuOptions.transform.GetChild(0).gameObject.SetActive(false);
                mainMenuQuit.transform.GetChild(0).gameObject.SetActive(true);
            }

            //NAVIGATION
            if (!disableTouch)
            {
                // joystickTimer limits repeats. A stick held past ±0.85, a held arrow key or the
                // d-pad moves one step, then must wait 0.2 seconds before the next step. A stick
                // value below -0.85 counts as up.
                joystickTimer += Time.deltaTime;
                if (Input.GetAxis("Joystick Vertical") < -0.85 && joystickTimer >= 0.2f || Input.GetKey("up") && joystickTimer >= 0.2f || Input.GetAxis(dpadVert) == 1 && joystickTimer >= 0.2f || Input.GetKeyDown("up") && joystickTimer >= 0.2f)
                {
                    AudioManager.Instance.PlayMenuClick();
                    resetFlash = true;
                    // Up cycles 1 → 4 → 3 → 1, skipping 2.
                    if (mainMenuSelected == 1)
                    {
                        mainMenuSelected = 4;
                    }
                    else if (mainMenuSelected == 4)
                    {
                        mainMenuSelected = 3;
                    }
                    else if (mainMenuSelected == 3)
                    {
                        mainMenuSelected = 1;
                    }
                    joystickTimer = 0;
                }
                if (Input.GetAxis("Joystick Vertical") > 0.85 && joystickTimer >= 0.2f || Input.GetKey("down") && joystickTimer >= 0.2f || Input.GetAxis(dpadVert) == -1 && joystickTimer >= 0.2f || Input.GetKeyDown("down") && joystickTimer >= 0.2f)
                {
                    AudioManager.Instance.PlayMenuClick();
                    resetFlash = true;
                    // Down runs the other way: 1 → 3 → 4 → 1.
                    if (mainMenuSelected == 1)
                    {
                        mainMenuSelected = 3;
                    }
                    else if (mainMenuSelected == 3)
                    {
                        mainMenuSelected = 4;
                    }
                    else if (mainMenuSelected == 4)
                    {
                        mainMenuSelected = 1;
                    }
                    joystickTimer = 0;
                }

                //PRESS YOUR FINGERS UNTIL, IM NOT PRESSING A MOUSE
                if (!InputManager.mouseDown)
                {
                    // Confirm keys act only while InputManager.mouseDown is false. The selected
                    // index decides whether this starts a round, opens options or quits.
                    if (Input.GetButtonDown(abutton) || Input.GetKeyDown("enter") || Input.GetKeyDown("return") || Input.GetKeyDown("space") || Input.GetKeyDown("a"))
                    {
                        if (mainMenuSelected == 1)
                        {
                            StartGame();
                        }
                        if (mainMenuSelected == 3)
                        {
                            OpenOptions();
                        }
                        if (mainMenuSelected == 4)
                        {
                            ExitGame();
                        }
                    }
                }
            }
        }
        //MAIN MENU NAVIGATION CONTROLLER -----------------------------------------------------------------------------------------



        //OPTIONS MENU NAVIGATION CONTROLLER -----------------------------------------------------------------------------------------

        if (optionsMenu.gameObject.activeSelf)
        {
            // Entries 0 to 3 light their own row, and entry 0 also shows the language arrows.
            // Selecting Back (7) hides the volume bars and their arrows as well.
            if (optionsMenuSelected == 0)
            {
                optionsMenuLanguage.transform.GetChild(0).gameObject.SetActive(true);
                languageArrows.SetActive(true);
                optionsMenuSFX.transform.GetChild(0).gameObject.SetActive(false);
                optionsMenuMusic.transform.GetChild(0).gameObject.SetActive(false);
                optionsMenuVibrate.transform.GetChild(0).gameObject.SetActive(false);
                optionsMenuBack.transform.GetChild(0).gameObject.SetActive(false);
                audioBar.transform.localScale = new Vector3(SaveManager.audioVolume, 1, 1);
                musicBar.transform.localScale = new Vector3(SaveManager.musicVolume, 1, 1);
            }
            if (optionsMenuSelected == 1)
            {
                optionsMenuLanguage.transform.GetChild(0).gameObject.SetActive(false);
                languageArrows.SetActive(false);
                optionsMenuSFX.transform.GetChild(0).gameObject.SetActive(true);
                optionsMenuMusic.transform.GetChild(0).gameObject.SetActive(false);
                optionsMenuVibrate.transform.GetChild(0).gameObject.SetActive(false);
                optionsMenuBack.transform.GetChild(0).gameObject.SetActive(false);
                audioBar.transform.localScale = new Vector3(SaveManager.audioVolume, 1, 1);
                musicBar.transform.localScale = new Vector3(SaveManager.musicVolume, 1, 1);
			}
			if (optionsMenuSelected == 2)
			{
				optionsMenuLanguage.transform.GetChild(0).gameObject.SetActive(false);
				languageArrows.SetActive(false);
				optionsMenuSFX.transform.GetChild(0).gameObject.SetActive(false);
				optionsMenuMusic.transform.GetChild(0).gameObject.SetActive(true);
                optionsMenuVibrate.transform.GetChild(0).gameObject.SetActive(false);
                optionsMenuBack.transform.GetChild(0).gameObject.SetActive(false);
				audioBar.transform.localScale = new Vector3(SaveManager.audioVolume, 1, 1);
				musicBar.transform.localScale = new Vector3(SaveManager.musicVolume, 1, 1);
			}
			if (optionsMenuSelected == 3)
			{
				optionsMenuLanguage.transform.GetChild(0).gameObject.SetActive(false);
				languageArrows.SetActive(false);
				optionsMenuSFX.transform.GetChild(0).gameObject.SetActive(false);
				optionsMenuMusic.transform.GetChild(0).gameObject.SetActive(false);
				optionsMenuVibrate.transform.GetChild(0).gameObject.SetActive(true);
                optionsMenuBack.transform.GetChild(0).gameObject.SetActive(false);
            }
            if (optionsMenuSelected == 7)
            {
                optionsMenuLanguage.transform.GetChild(0).gameObject.SetActive(false);
                languageArrows.SetActive(false);
                optionsMenuSFX.transform.GetChild(0).gameObject.SetActive(false);
                optionsMenuMusic.transform.GetChild(0).gameObject.SetActive(false);
                optionsMenuVibrate.transform.GetChild(0).gameObject.SetActive(false);
                optionsMenuBack.transform.GetChild(0).gameObject.SetActive(true);
                audioArrows.SetActive(false);
                audioBar.SetActive(false);
                musicArrows.SetActive(false);
                musicBar.SetActive(false);
            }
            //NAVIGATION
            if (!disableTouch)
            {
                joystickTimer += Time.deltaTime;
                if (Input.GetAxis("Joystick Vertical") < -0.85 && joystickTimer >= 0.2f || Input.GetKey("up") && joystickTimer >= 0.2f || Input.GetAxis(dpadVert) == 1 && joystickTimer >= 0.2f || Input.GetKeyDown("up") && joystickTimer >= 0.2f)
                {
                    AudioManager.Instance.PlayMenuClick();
                    resetFlash = true;
                    // Up cycles 7 → 3 → 2 → 1 → 0 → 7; down below follows the same ring in
                    // reverse.
                    if (optionsMenuSelected == 7)
                    {
                        optionsMenuSelected = 3;
                    }
                    else if (optionsMenuSelected == 3)
                    {
                        optionsMenuSelected = 2;
                    }
                    else if (optionsMenuSelected == 2)
                    {
                        optionsMenuSelected = 1;
                    }
                    else if (optionsMenuSelected == 1)
                    {
                        optionsMenuSelected = 0;
                    }
                    else if (optionsMenuSelected == 0)
                    {
                        optionsMenuSelected = 7;
                    }
                    joystickTimer = 0;
                }
                if (Input.GetAxis("Joystick Vertical") > 0.85 && joystickTimer >= 0.2f || Input.GetKey("down") && joystickTimer >= 0.2f || Input.GetAxis(dpadVert) == -1 && joystickTimer >= 0.2f || Input.GetKeyDown("down") && joystickTimer >= 0.2f)
                {
                    AudioManager.Instance.PlayMenuClick();
                    resetFlash = true;
                    if (optionsMenuSelected == 0)
                    {
                        optionsMenuSelected = 1;
                    }
                    else if (optionsMenuSelected == 1)
                    {
                        optionsMenuSelected = 2;
                    }
                    else if (optionsMenuSelected == 2)
                    {
                        optionsMenuSelected = 3;
                    }
                    else if (optionsMenuSelected == 3)
                    {
                        optionsMenuSelected = 7;
                    }
                    else if (optionsMenuSelected == 7)
                    {
                        optionsMenuSelected = 0;
                    }
                    joystickTimer = 0;
                }

                //PRESS YOUR FINGERS UNTIL, IM NOT PRESSING A MOUSE
                if (!InputManager.mouseDown && !InputManager.mouseDown)
                {
                    if (Input.GetButtonDown(abutton) || Input.GetKeyDown("enter") || Input.GetKeyDown("return") || Input.GetKeyDown("space") || Input.GetKeyDown("a"))
                    {
                        // The language entry (0) has no confirm action; it changes only with left
                        // and right below.
                        if (optionsMenuSelected == 1)
                        {
                            SFXToggle();
                        }
                        if (optionsMenuSelected == 2)
                        {
                            MusicToggle();
                        }
                        if (optionsMenuSelected == 3)
                        {
                            VibrateToggle();
                        }
                        if (optionsMenuSelected == 7)
                        {
                            Back();
                        }
                    }
                }
                //, LANGUAGE
                if (optionsMenuSelected == 0)
                {
                    //LEFT
                    if (Input.GetAxis("Joystick Horizontal") < -0.85 && joystickTimer >= 0.2f || Input.GetKey("left") && joystickTimer >= 0.2f || Input.GetAxis(dpadHori) == -1 && joystickTimer >= 0.2f || Input.GetKeyDown("left") && joystickTimer >= 0.2f)
                    {
                        // Left and right share joystickTimer with up and down, so any step
                        // restarts the 0.2-second wait for every direction.
                        LangLeft();
                        joystickTimer = 0;
                    }
                    //RIGHT
                    if (Input.GetAxis("Joystick Horizontal") > 0.85 && joystickTimer >= 0.2f || Input.GetKey("right") && joystickTimer >= 0.2f || Input.GetAxis(dpadHori) == 1 && joystickTimer >= 0.2f || Input.GetKeyDown("right") && joystickTimer >= 0.2f)
                    {
                        LangRight();
                        joystickTimer = 0;
                    }
                }
            }
        }


        //GAMEPLAY -----------------------------------------------------------------------------------------

        if (gameGUI.gameObject.activeSelf && !Gameplay.gameOn && !Gameplay.collided)
        {
            // Gameplay-screen navigation runs only between rounds and while Gameplay.collided is
            // false.
            if (gameplayMenuSelected == 1)
            {
                gameplayMenuLeaders.transform.GetChild(0).gameObject.SetActive(true);
                gameplayMenuUpgrade.transform.GetChild(0).gameObject.SetActive(false);
                    gameplayMenuPlay.transform.GetChild(0).gameObject.SetActive(false);
                    gameplayMenuBack.transform.GetChild(0).gameObject.SetActive(false);
            }
            if (gameplayMenuSelected == 2)
            {
                gameplayMenuLeaders.transform.GetChild(0).gameObject.SetActive(false);
                gameplayMenuUpgrade.transform.GetChild(0).gameObject.SetActive(true);
                gameplayMenuPlay.transform.GetChild(0).gameObject.SetActive(false);
                gameplayMenuBack.transform.GetChild(0).gameObject.SetActive(false);
            }
            if (gameplayMenuSelected == 3)
            {
                gameplayMenuLeaders.transform.GetChild(0).gameObject.SetActive(false);
                gameplayMenuUpgrade.transform.GetChild(0).gameObject.SetActive(false);
                gameplayMenuPlay.transform.GetChild(0).gameObject.SetActive(true);
                gameplayMenuBack.transform.GetChild(0).gameObject.SetActive(false);
            }
            if (gameplayMenuSelected == 4)
            {
                gameplayMenuLeaders.transform.GetChild(0).gameObject.SetActive(false);
                gameplayMenuUpgrade.transform.GetChild(0).gameObject.SetActive(false);
                gameplayMenuPlay.transform.GetChild(0).gameObject.SetActive(false);
                gameplayMenuBack.transform.GetChild(0).gameObject.SetActive(true);
            }

            //NAVIGATION
            if (!disableTouch)
            {
                joystickTimer += Time.deltaTime;
                if (Input.GetAxis("Joystick Vertical") < -0.85 && joystickTimer >= 0.2f || Input.GetKey("up") && joystickTimer >= 0.2f || Input.GetAxis(dpadVert) == 1 && joystickTimer >= 0.2f || Input.GetKeyDown("up") && joystickTimer >= 0.2f)
                {
                    AudioManager.Instance.PlayMenuClick();
                    resetFlash = true;
                    // Four entries that wrap both ways: up runs 1 → 4 → 3 → 2 → 1, and down runs
                    // the reverse.
                    if (gameplayMenuSelected == 1)
                    {
                        gameplayMenuSelected = 4;
                    }
                    else if (gameplayMenuSelected == 4)
                    {
                        gameplayMenuSelected = 3;
                    }
                    else if (gameplayMenuSelected == 3)
                    {
                        gameplayMenuSelected = 2;
                    }
                    else if (gameplayMenuSelected == 2)
                    {
                        gameplayMenuSelected = 1;
                    }
                    joystickTimer = 0;
                }
                if (Input.GetAxis("Joystick Vertical") > 0.85 && joystickTimer >= 0.2f || Input.GetKey("down") && joystickTimer >= 0.2f || Input.GetAxis(dpadVert) == -1 && joystickTimer >= 0.2f || Input.GetKeyDown("down") && joystickTimer >= 0.2f)
                {
                    AudioManager.Instance.PlayMenuClick();
                    resetFlash = true;
                    if (gameplayMenuSelected == 1)
                    {
                        gameplayMenuSelected = 2;
                    }
                    else if (gameplayMenuSelected == 2)
                    {
                        gameplayMenuSelected = 3;
                    }
                    else if (gameplayMenuSelected == 3)
                    {
                        gameplayMenuSelected = 4;
                    }
                    else if (gameplayMenuSelected == 4)
                    {
                        gameplayMenuSelected = 1;
                    }
                    joystickTimer = 0;
                }

                //PRESS YOUR FINGERS UNTIL, IM NOT PRESSING A MOUSE
                if (!InputManager.mouseDown)
                {
                    if (Input.GetButtonDown(abutton) || Input.GetKeyDown("enter") || Input.GetKeyDown("return") || Input.GetKeyDown("space") || Input.GetKeyDown("a"))
                    {
                        if (gameplayMenuSelected == 1 && !disableTouch)
                        {
                                ButtonActivators.gameplayLeaderboards = true;
                                Invoke("LeaderBoards", 0.1f);
                        }
                        if (gameplayMenuSelected == 2 && !disableTouch)
                        {
                            ButtonActivators.gameplayUpgrade = true;
                            OpenUpgrade();
                        }
                        if (gameplayMenuSelected == 3 && !disableTouch)
                        {
                            StartGame();
                        }
                        if (gameplayMenuSelected == 4 && !disableTouch)
                        {
                            Back();
                            gameplayMenuBack.transform.GetChild(0).gameObject.SetActive(false);
                        }
                    }
                }
            }
        }
        //-------------


        //UPGRADE MENU -----------------------------------------------------------------------------------------

        if (upgradeMenu.gameObject.activeSelf)
        {
            if (upgradeMenuSelected == 0)
            {
                upgradeMenuBack.transform.GetChild(0).gameObject.SetActive(true);
                upgradeMenuPower.transform.GetChild(0).gameObject.SetActive(false);
                upgradeMenuSpeed.transform.GetChild(0).gameObject.SetActive(false);
                upgradeMenuReload.transform.GetChild(0).gameObject.SetActive(false);
                upgradeMenuRebuild.transform.GetChild(0).gameObject.SetActive(false);
            }
            if (upgradeMenuSelected == 1)
            {
                upgradeMenuBack.transform.GetChild(0).gameObject.SetActive(false);
                upgradeMenuPower.transform.GetChild(0).gameObject.SetActive(true);
                upgradeMenuSpeed.transform.GetChild(0).gameObject.SetActive(false);
                upgradeMenuReload.transform.GetChild(0).gameObject.SetActive(false);
                upgradeMenuRebuild.transform.GetChild(0).gameObject.SetActive(false);
            }
            if (upgradeMenuSelected == 2)
            {
                upgradeMenuBack.transform.GetChild(0).gameObject.SetActive(false);
                upgradeMenuPower.transform.GetChild(0).gameObject.SetActive(false);
                upgradeMenuSpeed.transform.GetChild(0).gameObject.SetActive(false);
                upgradeMenuReload.transform.GetChild(0).gameObject.SetActive(true);
                upgradeMenuRebuild.transform.GetChild(0).gameObject.SetActive(false);
            }
            if (upgradeMenuSelected == 3)
            {
                upgradeMenuBack.transform.GetChild(0).gameObject.SetActive(false);
                upgradeMenuPower.transform.GetChild(0).gameObject.SetActive(false);
                upgradeMenuSpeed.transform.GetChild(0).gameObject.SetActive(true);
                upgradeMenuReload.transform.GetChild(0).gameObject.SetActive(false);
                upgradeMenuRebuild.transform.GetChild(0).gameObject.SetActive(false);
            }
            if (upgradeMenuSelected == 4)
            {
                upgradeMenuBack.transform.GetChild(0).gameObject.SetActive(false);
                upgradeMenuPower.transform.GetChild(0).gameObject.SetActive(false);
                upgradeMenuSpeed.transform.GetChild(0).gameObject.SetActive(false);
                upgradeMenuReload.transform.GetChild(0).gameObject.SetActive(false);
                upgradeMenuRebuild.transform.GetChild(0).gameObject.SetActive(true);
            }

            //NAVIGATION
            if (!disableTouch)
            {
                // Uses unscaled time, unlike the main and options menus, so the repeat delay keeps
                // counting even when Time.timeScale is zero.
                joystickTimer += Time.unscaledDeltaTime;
                if (Input.GetAxis("Joystick Vertical") < -0.85 && joystickTimer >= 0.2f || Input.GetKey("up") && joystickTimer >= 0.2f || Input.GetAxis(dpadVert) == 1 && joystickTimer >= 0.2f || Input.GetKeyDown("up") && joystickTimer >= 0.2f)
                {
                    AudioManager.Instance.PlayMenuClick();
                    resetFlash = true;
                    // Up and down both switch between Back (0) and the upgrade row. Leaving Back
                    // always lands on Power (1), and any row entry returns to 0.
                    if (upgradeMenuSelected == 1 || upgradeMenuSelected == 2 || upgradeMenuSelected == 3 || upgradeMenuSelected == 4)
                    {
                        upgradeMenuSelected = 0;
                    }
                    else if (upgradeMenuSelected == 0)
                    {
                        upgradeMenuSelected = 1;
                    }
                    joystickTimer = 0;
                }

                if (Input.GetAxis("Joystick Vertical") > 0.85 && joystickTimer >= 0.2f || Input.GetKey("down") && joystickTimer >= 0.2f || Input.GetAxis(dpadVert) == -1 && joystickTimer >= 0.2f || Input.GetKeyDown("down") && joystickTimer >= 0.2f)
                {
                    AudioManager.Instance.PlayMenuClick();
                    resetFlash = true;
                    if (upgradeMenuSelected == 1 || upgradeMenuSelected == 2 || upgradeMenuSelected == 3 || upgradeMenuSelected == 4)
                    {
                        upgradeMenuSelected = 0;
                    }
                    else if (upgradeMenuSelected == 0)
                    {
                        upgradeMenuSelected = 1;
                    }
                    joystickTimer = 0;
                }

                // Left and right move only within the row, wrapping 1 → 2 → 3 → 4 → 1. They play
                // the click but do not raise resetFlash.
                if (upgradeMenuSelected == 1 || upgradeMenuSelected == 2 || upgradeMenuSelected == 3 || upgradeMenuSelected == 4)
                {
                    //LEFT
                    if (Input.GetAxis("Joystick Horizontal") < -0.85 && joystickTimer >= 0.2f || Input.GetKey("left") && joystickTimer >= 0.2f || Input.GetAxis(dpadHori) == -1 && joystickTimer >= 0.2f || Input.GetKeyDown("left") && joystickTimer >= 0.2f)
                    {
                        AudioManager.Instance.PlayMenuClick();
                        if (upgradeMenuSelected == 4)
                        {
                            upgradeMenuSelected = 3;
                        }
                        else if (upgradeMenuSelected == 3)
                        {
                            upgradeMenuSelected = 2;
                        }
                        else if (upgradeMenuSelected == 2)
                        {
                            upgradeMenuSelected = 1;
                        }
                        else if (upgradeMenuSelected == 1)
                        {
                            upgradeMenuSelected = 4;
                        }
                        joystickTimer = 0;
                    }
                    //RIGHT
                    if (Input.GetAxis("Joystick Horizontal") > 0.85 && joystickTimer >= 0.2f || Input.GetKey("right") && joystickTimer >= 0.2f || Input.GetAxis(dpadHori) == 1 && joystickTimer >= 0.2f || Input.GetKeyDown("right") && joystickTimer >= 0.2f)
                    {
                        AudioManager.Instance.PlayMenuClick();
                        if (upgradeMenuSelected == 1)
                        {
                            upgradeMenuSelected = 2;
                        }
                        else if (upgradeMenuSelected == 2)
                        {
                            upgradeMenuSelected = 3;
                        }
                        else if (upgradeMenuSelected == 3)
                        {
                            upgradeMenuSelected = 4;
                        }
                        else if (upgradeMenuSelected == 4)
                        {
                            upgradeMenuSelected = 1;
                        }
                        joystickTimer = 0;
                    }
                }

                //PRESS YOUR FINGERS UNTIL, IM NOT PRESSING A MOUSE
                if (!InputManager.mouseDown)
                {
                    // Unlike the other menus, the A key on the keyboard is not a confirm key here.
                    if (Input.GetButtonDown(abutton) || Input.GetKeyDown("enter") || Input.GetKeyDown("return") || Input.GetKeyDown("space"))
                    {
                        if (upgradeMenuSelected == 0 && !disableTouch)
                        {
                            Back();
                        }
                        if (upgradeMenuSelected == 1 && !disableTouch)
                        {
                            UpgradeMenu.spendPower = true;
                        }
                        if (upgradeMenuSelected == 2 && !disableTouch)
                        {
                            UpgradeMenu.spendReload = true;
                        }
                        if (upgradeMenuSelected == 3 && !disableTouch)
                        {
                            UpgradeMenu.spendSpeed = true;
                        }
                        if (upgradeMenuSelected == 4 && !disableTouch)
                        {
                            UpgradeMenu.spendRebuild = true;
                        }
                    }
                }
            }
        }

        //PAUSE -----------------------------------------------------------------------------------------

        if (gameGUI.gameObject.activeSelf && Gameplay.gamePause)
        {
            // The pause menu also counts its repeat delay in unscaled time. With only two entries,
            // up and down both flip between Resume (1) and End Round (2).
            if (pauseMenuSelected == 1)
            {
                pauseMenuResume.transform.GetChild(0).gameObject.SetActive(true);
                pauseMenuEndRound.transform.GetChild(0).gameObject.SetActive(false);
            }
            if (pauseMenuSelected == 2)
            {
                pauseMenuResume.transform.GetChild(0).gameObject.SetActive(false);
                pauseMenuEndRound.transform.GetChild(0).gameObject.SetActive(true);
            }

            //NAVIGATION
            if (!disableTouch)
            {
                joystickTimer += Time.unscaledDeltaTime;
                if (Input.GetAxis("Joystick Vertical") < -0.85 && joystickTimer >= 0.2f || Input.GetKey("up") && joystickTimer >= 0.2f || Input.GetAxis(dpadVert) == 1 && joystickTimer >= 0.2f || Input.GetKeyDown("up") && joystickTimer >= 0.2f)
                {
                    AudioManager.Instance.PlayMenuClick();
                    resetFlash = true;
                    if (pauseMenuSelected == 1)
                    {
                        pauseMenuSelected = 2;
                    }
                    else {
                        pauseMenuSelected = 1;
                    }
                    joystickTimer = 0;
                }
                if (Input.GetAxis("Joystick Vertical") > 0.85 && joystickTimer >= 0.2f || Input.GetKey("down") && joystickTimer >= 0.2f || Input.GetAxis(dpadVert) == -1 && joystickTimer >= 0.2f || Input.GetKeyDown("down") && joystickTimer >= 0.2f)
                {
                    AudioManager.Instance.PlayMenuClick();
                    resetFlash = true;
                    if (pauseMenuSelected == 1)
                    {
                        pauseMenuSelected = 2;
                    }
                    else {
                        pauseMenuSelected = 1;
                    }
                    joystickTimer = 0;
                }

                //PRESS YOUR FINGERS UNTIL, IM NOT PRESSING A MOUSE
                if (!InputManager.mouseDown)
                {
                    if (Input.GetButtonDown(abutton) || Input.GetKeyDown("enter") || Input.GetKeyDown("return") || Input.GetKeyDown("space") || Input.GetKeyDown("a"))
                    {
                        if (pauseMenuSelected == 1 && !disableTouch)
                        {
                            PauseMenuResume();
                        }
                        if (pauseMenuSelected == 2 && !disableTouch)
                        {
                            PauseMenuEndRound();
                        }
                    }
                    // B, or the B key on the keyboard, ends the round straight from the pause
                    // menu, whichever entry is highlighted.
                    if (Input.GetButtonDown(bbutton) || Input.GetKeyDown("b"))
                    {
                        PauseMenuEndRound();
                    }
                }
            }
        }



        //--------
        if (Input.GetAxis("Joystick Vertical") < -0.85 || Input.GetKey("up") || Input.GetAxis(dpadVert) == 1 || Input.GetAxis("Joystick Vertical") > 0.85 || Input.GetKey("down") || Input.GetKeyDown("down") || Input.GetAxis(dpadVert) == -1 || Input.GetKeyDown("up") || Input.GetButtonDown(abutton) || Input.GetButtonDown(bbutton))
        {
            // Any stick, d-pad, arrow or A/B input switches to controller mode and hides the
            // cursor. The mouse check at the end of Update runs later, so in a frame with both
            // kinds of input, mouse mode wins.
            usingTouch = false;
            mouseVisible = false;
            usingController = true;
        }
        if (usingController )
        {
            // In controller mode the crosshair shows only during a round. Between rounds it is
            // parked at (0, 10, 0) and hidden.
            if (Gameplay.gameOn)
            {
                if (!crossHair.activeSelf)
                {
                    crossHair.gameObject.SetActive(true);
                }
            }
            else
            {
                crossHair.transform.localPosition = new Vector3(0, 10, 0);
                crossHair.gameObject.SetActive(false);
            }
        }
        else if (TransitionSystem.transitionActive || splashBool)
        {
            // In mouse mode the crosshair and cursor are hidden during screen transitions and
            // while the splash runs, and shown at all other times.
            if (crossHair.activeSelf)
            {
                crossHair.SetActive(false);
            }
            if (mouseVisible)
            {
                mouseVisible = false;
            }
        }
        else
        {
            if (!crossHair.activeSelf)
            {
                crossHair.SetActive(true);
            }
            if (!mouseVisible)
            {
                mouseVisible = true;
            }
        }
        // Any mouse movement selects touch mode and leaves controller mode until the next
        // controller input.
        if (Input.GetAxis("Mouse X") != 0 || Input.GetAxis("Mouse Y") != 0) {
            usingTouch = true;
            usingController = false;
        }
    }

    /// <summary>
    /// Does nothing unless a round is running and the requested state differs from the current one,
    /// so a repeat call with the same state changes nothing. Pausing sets Gameplay.gamePause
    /// directly. Resuming raises Gameplay.gameUnPause instead of clearing gamePause here.
    /// </summary>
    public void SetGamePause(bool setPaused)
    {
        if (!Gameplay.gameOn || Gameplay.gamePause == setPaused)
        {
            return;
        }

        if (setPaused)
        {
            Gameplay.gamePause = true;
            pauseMenu.SetActive(true);
        }
        else
        {
            Gameplay.gameUnPause = true;
            pauseMenu.SetActive(false);
        }
    }
}
