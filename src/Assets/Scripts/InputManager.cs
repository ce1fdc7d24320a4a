/*
 * Turns mouse or touch input into menu button behaviour. Each frame Update picks GetClicks or
 * GetTouches, which convert the pointer to world space and test for a 2D collider under it. A
 * press on a Button-tagged object goes through ButtonPressed, which stores it in button and raises
 * its flash flag in ButtonActivators. ButtonReleased then clears that flag and, unless the pointer
 * slid off first, passes the object's name to guiManager.ButtonPressed. GUIManager.disableTouch is
 * raised on press and lowered on release, so a second press cannot start while one is held.
 */
using UnityEngine;

public class InputManager : MonoBehaviour {
	# region Variables
	public bool useTouch;
	RaycastHit2D hit;
	Vector3 inputPos;
	Vector3 tempPos;
	/// <summary>
	/// The default of -1 sets every bit, so the raycasts below hit colliders on all layers until
	/// the inspector narrows it.
	/// </summary>
	public LayerMask mask = -1;
	Vector3 tempPosOrig;
	/// <summary>
	/// Holds the object under the current press and is null when no press is active; ButtonReleased
	/// dereferences it, so callers check it first.
	/// </summary>
	Transform button;
	/// <summary>
	/// Static so other scripts can read whether the primary button or a touch is held; all touches
	/// share this one flag.
	/// </summary>
	public static bool mouseDown;
	public static bool mouse2Down;
	/// <summary>
	/// Set when the pointer leaves the pressed object while still held, so the release clears its
	/// highlight without running its action.
	/// </summary>
	bool buttonMovedOff;
	public GUIManager guiManager;
	# endregion
	
	void Update() {
		// useTouch chooses one input path for the whole frame; mouse and touch are never read in
		// the same frame.
		if(useTouch) GetTouches();
		else GetClicks();
	}
	
	void GetClicks() {
		inputPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		// Zeroing z puts the point on the 2D plane; the raycast below, with a zero direction and a
		// 0.1 distance, then acts as a point test at the cursor.
		inputPos.z = 0.0f;
		hit = Physics2D.Raycast(inputPos, new Vector2(0, 0), 0.1f, mask);
		
		// Hover highlighting, mouse only. Names are shared across menus, so one hit can set
		// several indices at once: Back sets the upgrade, options and gameplay indices to 0, 7 and
		// 4. This is skipped while a press holds disableTouch.
		if(hit.collider != null && GUIManager.mouseVisible && !GUIManager.disableTouch) {
			if(hit.transform.name == "MainPlayButton")
				GUIManager.mainMenuSelected = 1f;
			if(hit.transform.name == "Tutorial")
				GUIManager.mainMenuSelected = 2f;
			if(hit.transform.name == "Options")
				GUIManager.mainMenuSelected = 3f;
			if(hit.transform.name == "ExitGame")
				GUIManager.mainMenuSelected = 4f;
			
			
			if(hit.transform.name == "UpgradePower")
				GUIManager.upgradeMenuSelected = 1f;
			if(hit.transform.name == "UpgradeSpeed")
				GUIManager.upgradeMenuSelected = 3f;
			if(hit.transform.name == "UpgradeReload")
				GUIManager.upgradeMenuSelected = 2f;
			if(hit.transform.name == "UpgradeRebuild")
				GUIManager.upgradeMenuSelected = 4f;
			if(hit.transform.name == "Back")
				GUIManager.upgradeMenuSelected = 0f;
						
						
			
			if(hit.transform.name == "PauseMenuResume")
				GUIManager.pauseMenuSelected = 1f;
			if(hit.transform.name == "PauseMenuEndRound")
				GUIManager.pauseMenuSelected = 2f;
			
			if(hit.transform.name == "Language")
				GUIManager.optionsMenuSelected = 0f;
			if(hit.transform.name == "SFX_Toggle")
				GUIManager.optionsMenuSelected = 1f;
			if(hit.transform.name == "Music_Toggle")
				GUIManager.optionsMenuSelected = 2f;
			if(hit.transform.name == "VibrateToggle")
				GUIManager.optionsMenuSelected = 3f;
			if(hit.transform.name == "Back")
				GUIManager.optionsMenuSelected = 7f;
			
			if(hit.transform.name == "LeaderBoards")
				GUIManager.gameplayMenuSelected = 1f;
			if(hit.transform.name == "Upgrade")
				GUIManager.gameplayMenuSelected = 2f;
			if(hit.transform.name == "MainPlayButton")
				GUIManager.gameplayMenuSelected = 3f;
			if(hit.transform.name == "Back")
				GUIManager.gameplayMenuSelected = 4f;
		}
		
		// The three branches are exclusive: on the click frame GetMouseButton is also true, but
		// only this down branch runs.
		if (Input.GetMouseButtonDown(0)) {
			mouseDown = true;
			GUIManager.usingTouch = true;
		// A press only starts when no earlier press still holds disableTouch.
		if(hit.collider != null && !GUIManager.disableTouch) {
			
			ButtonPressed(hit.transform);
		}
		}
		else if(Input.GetMouseButton(0)) {
			// Sliding off while held releases at once with buttonMovedOff set, so the button
			// resets but its action is not sent.
			if(hit.collider == null && button) {
				buttonMovedOff = true;
				ButtonReleased();
			}
		}
		else if(Input.GetMouseButtonUp(0)) {
			mouseDown = false;
			// This is the normal release; button is checked because ButtonReleased dereferences
			// it.
			if(button) ButtonReleased();
		}
		
		// The right button only updates mouse2Down and takes no part in button handling.
		if (Input.GetMouseButtonDown(1)) {
			mouse2Down = true;
		}
		else if (Input.GetMouseButtonUp(1)) {
			mouse2Down = false;
		}
	}

	void GetTouches() {
		// Every touch feeds the same press state, so button and mouseDown reflect whichever touch
		// changed them last; stationary touches change nothing.
		foreach(Touch touch in Input.touches) {
			inputPos = Camera.main.ScreenToWorldPoint(touch.position);
			inputPos.z = 0.0f;
			
			if(touch.phase == TouchPhase.Began && touch.phase != TouchPhase.Canceled) {
				mouseDown = true;
				
				// The raycast runs only on Began and Moved; on Ended the stored button is released
				// without testing the position.
				hit = Physics2D.Raycast(inputPos, new Vector2(0, 0), 0.1f, mask);
				if(hit.collider != null && !GUIManager.disableTouch) {
					ButtonPressed(hit.transform);
				}
			}
			
			else if(touch.phase == TouchPhase.Moved) {
				hit = Physics2D.Raycast(inputPos, new Vector2(0, 0), 0.1f, mask);
				if(hit.collider == null && button) {
					buttonMovedOff = true;
					ButtonReleased();
				}
			}
			else if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
				mouseDown = false;
				if(button) ButtonReleased();
			}
		}
	}
	
	void ButtonPressed(Transform b) {
		// The lock is raised before the tag check, so any hit collider sets it; within this class
		// only ButtonReleased lowers it.
		GUIManager.disableTouch = true;
		if(b.tag != "Button") return;
		
		button = b.transform;
		
		// MainPlayButton serves several screens, and GUIManager.playButton (1, 2 or 3) decides
		// which flash flag it raises. Back has no such test and raises three flags.
		if(button.gameObject.name == "MainPlayButton" && GUIManager.playButton == 1) ButtonActivators.mainPlayButtonFlash2 = true;
		if(button.gameObject.name == "Tutorial") ButtonActivators.tutorialFlash2 = true;
		if(button.gameObject.name == "Options") ButtonActivators.optionsFlash2 = true;
		if(button.gameObject.name == "ExitToThanks") ButtonActivators.exitFlash2 = true;
		
		if(button.gameObject.name == "MainPlayButton" && GUIManager.playButton == 2) ButtonActivators.playerSelectPlayFlash2 = true;
		if(button.gameObject.name == "Back") ButtonActivators.playerSelectBackFlash2 = true;
		if(button.gameObject.name == "ChangeMode") ButtonActivators.playerSelectModeFlash2 = true;
		
		if(button.gameObject.name == "PauseMenuResume") ButtonActivators.pauseResume2 = true;
		if(button.gameObject.name == "PauseMenuEndRound") ButtonActivators.pauseEndRound2 = true;
		
		if(button.gameObject.name == "Back") ButtonActivators.optionsBackFlash2 = true;
		if(button.gameObject.name == "RestorePurchase") ButtonActivators.optionsRestoreFlash2 = true;
		
		if(button.gameObject.name == "Upgrade") ButtonActivators.gameplayUpgrade2 = true;
		if(button.gameObject.name == "LeaderBoards") ButtonActivators.gameplayLeaderboards2 = true;
		if(button.gameObject.name == "MainPlayButton" && GUIManager.playButton == 3) ButtonActivators.gameplayPlay2 = true;
		if(button.gameObject.name == "Back") ButtonActivators.gameplayBack2 = true;
		
		if(button.gameObject.name == "ExitGame") ButtonActivators.thanksMenuExit2 = true;
	}
	
	void ButtonReleased() {
		// Flags are cleared by name alone, without the playButton test, so every flag that name
		// could have raised is lowered.
		GUIManager.disableTouch = false;
		if(button.gameObject.name == "MainPlayButton") ButtonActivators.mainPlayButtonFlash2 = false;
		if(button.gameObject.name == "Tutorial") ButtonActivators.tutorialFlash2 = false;
		if(button.gameObject.name == "Options") ButtonActivators.optionsFlash2 = false;
		if(button.gameObject.name == "ExitToThanks") ButtonActivators.exitFlash2 = false;
		
		if(button.gameObject.name == "MainPlayButton") ButtonActivators.playerSelectPlayFlash2 = false;
		if(button.gameObject.name == "Back") ButtonActivators.playerSelectBackFlash2 = false;
		if(button.gameObject.name == "ChangeMode") ButtonActivators.playerSelectModeFlash2 = false;
		
		if(button.gameObject.name == "PauseMenuResume") ButtonActivators.pauseResume2 = false;
		if(button.gameObject.name == "PauseMenuEndRound") ButtonActivators.pauseEndRound2 = false;
		
		if(button.gameObject.name == "Back") ButtonActivators.optionsBackFlash2 = false;
		if(button.gameObject.name == "RestorePurchase") ButtonActivators.optionsRestoreFlash2 = false;
		
		if(button.gameObject.name == "Upgrade") ButtonActivators.gameplayUpgrade2 = false;
		if(button.gameObject.name == "LeaderBoards") ButtonActivators.gameplayLeaderboards2 = false;
		if(button.gameObject.name == "MainPlayButton") ButtonActivators.gameplayPlay2 = false;
		if(button.gameObject.name == "Back") ButtonActivators.gameplayBack2 = false;
		
		if(button.gameObject.name == "ExitGame") ButtonActivators.thanksMenuExit2 = false;
		
		// The action runs only for a release that stayed on the button; buttonMovedOff is reset
		// here so the next press starts clear.
		if(!buttonMovedOff)
			guiManager.ButtonPressed(button.gameObject.name);
		else buttonMovedOff = false;
		
		// Setting button to null ends the press; the button checks in GetClicks and GetTouches
		// rely on it.
		button = null;
	}
}
