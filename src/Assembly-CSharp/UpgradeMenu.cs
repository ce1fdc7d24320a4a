/*
 * Runs the upgrade screen for four stats (power, speed, reload, rebuild), each with a level from 0
 * to 5 and progress points stored in SaveManager. Each frame, Update fades the warning text,
 * applies debug requests, redraws labels and progress bars from the saved values, then handles
 * each stat in turn. A spend request, raised by another script through a static flag, takes points
 * from SaveManager.totalPoints at once and then moves them into the stat's progress over later
 * frames while touch input is disabled. If the moved amount completed the level, the stat levels
 * up with a sound and a particle effect.
 */
using System;
using UnityEngine;

public class UpgradeMenu : MonoBehaviour
{
	/// <summary>
	/// Other scripts set these to ask for a spend. Each is cleared here once handled, but stays set
	/// while its stat is at level 5, because the handler only runs below 5.
	/// </summary>
	public static bool spendPower;
	public static bool spendSpeed;
	public static bool spendReload;
	public static bool spendRebuild;
	/// <summary>
	/// Each spendIn field holds points already taken from totalPoints but not yet added to that
	/// stat's progress; the matching spendingIn flag stays true while that transfer runs.
	/// </summary>
	private int spendInPower;
	private bool spendingInPower;
	private int spendInSpeed;
	private bool spendingInSpeed;
	private int spendInReload;
	private bool spendingInReload;
	private int spendInRebuild;
	private bool spendingInRebuild;
	/// <summary>
	/// One multiplier and one didLevel flag serve all four stats. The multiplier is the per-frame
	/// step for large amounts, and didLevel marks that the current transfer covers the rest of the
	/// level.
	/// </summary>
	private int spendPointsMultiplier;
	private bool didLevel;
	public TextMesh visibleScoreToSpend;
	public GameObject powerXPBar;
	public GameObject speedXPBar;
	public GameObject reloadXPBar;
	public GameObject rebuildXPBar;
	public TextMesh powerText;
	public TextMesh speedText;
	public TextMesh reloadText;
	public TextMesh rebuildText;
	public TextMesh powerPecentage;
	public TextMesh speedPecentage;
	public TextMesh reloadPecentage;
	public TextMesh rebuildPecentage;
	public ParticleSystem powerUpgradingParticle;
	public ParticleSystem speedUpgradingParticle;
	public ParticleSystem reloadUpgradingParticle;
	public ParticleSystem rebuildUpgradingParticle;
	public GameObject levelGainParticle;
	public GameObject levelGainParticleMax;
	/// <summary>
	/// DEBUGPLUSPOINTS adds 5000 points once, and DEBUGPLUSLEVEL raises every stat below 5 by one
	/// level once.
	/// </summary>
	public static bool DEBUGPLUSLEVEL;
	public static bool DEBUGPLUSPOINTS;
	/// <summary>
	/// Index 0 is shown while the stat is below the maximum and index 1 at the maximum; index 0's
	/// position is also where level-up particles spawn.
	/// </summary>
	public GameObject[] powerMain;
	public GameObject[] speedMain;
	public GameObject[] reloadMain;
	public GameObject[] rebuildMain;
	private bool textFlash;
	private float textFlashAlpha;
	public TextMesh textFlasher;
	/// <summary>
	/// level[L] is the progress needed to leave level L. It is read for L from 0 to 4, so it needs
	/// at least five entries.
	/// </summary>
	public float[] level;
	private void Start()
	{
		// textFlashAlpha starts at 0, so the warning text begins hidden.
		textFlasher.color = new Color(textFlasher.color.r, textFlasher.color.g, textFlasher.color.b, textFlashAlpha);
	}
	private void Update()
	{
		// textFlash is raised when a spend is requested with no points; it restarts the warning at
		// 0.95 alpha.
		if (textFlash)
		{
			textFlashAlpha = 0.95f;
			textFlash = false;
		}
		if (textFlashAlpha > 0f)
		{
			// With scaler 1, the warning fades out in about 0.95 seconds.
			textFlashAlpha -= Time.deltaTime * GUIManager.scaler;
			textFlasher.color = new Color(textFlasher.color.r, textFlasher.color.g, textFlasher.color.b, textFlashAlpha);
		}
		if (DEBUGPLUSPOINTS)
		{
			SaveManager.totalPoints += 5000;
			// Each debug flag clears itself, so one raise acts only once.
			DEBUGPLUSPOINTS = false;
		}
		if (DEBUGPLUSLEVEL)
		{
			// Each stat is raised without changing its progress points, and gets the normal
			// level-up particle even when this reaches 5.
			if (SaveManager.upPowL < 5)
			{
				SaveManager.upPowL++;
				UnityEngine.Object.Instantiate<GameObject>(levelGainParticle, powerMain[0].transform.position, Quaternion.identity);
			}
			if (SaveManager.upSpeL < 5)
			{
				SaveManager.upSpeL++;
				UnityEngine.Object.Instantiate<GameObject>(levelGainParticle, speedMain[0].transform.position, Quaternion.identity);
			}
			if (SaveManager.upRelL < 5)
			{
				SaveManager.upRelL++;
				UnityEngine.Object.Instantiate<GameObject>(levelGainParticle, reloadMain[0].transform.position, Quaternion.identity);
			}
			if (SaveManager.upRebL < 5)
			{
				SaveManager.upRebL++;
				UnityEngine.Object.Instantiate<GameObject>(levelGainParticle, rebuildMain[0].transform.position, Quaternion.identity);
			}
			DEBUGPLUSLEVEL = false;
		}
		// The spendable total is redrawn every frame, so it drops as soon as a spend starts.
		visibleScoreToSpend.text = SaveManager.totalPoints.ToString();
		// Level L shows as L+1 and level 5 as MAX; any other value leaves the label unchanged.
		// Comparing first avoids reassigning the text every frame.
		if (SaveManager.upPowL == 0)
		{
			if (powerPecentage.text != "1")
			{
				powerPecentage.text = "1";
			}
		}
		else if (SaveManager.upPowL == 1)
		{
			if (powerPecentage.text != "2")
			{
				powerPecentage.text = "2";
			}
		}
		else if (SaveManager.upPowL == 2)
		{
			if (powerPecentage.text != "3")
			{
				powerPecentage.text = "3";
			}
		}
		else if (SaveManager.upPowL == 3)
		{
			if (powerPecentage.text != "4")
			{
				powerPecentage.text = "4";
			}
		}
		else if (SaveManager.upPowL == 4)
		{
			if (powerPecentage.text != "5")
			{
				powerPecentage.text = "5";
			}
		}
		else if (SaveManager.upPowL == 5 && powerPecentage.text != "MAX")
		{
			powerPecentage.text = "MAX";
		}
		if (SaveManager.upSpeL == 0)
		{
			if (speedPecentage.text != "1")
			{
				speedPecentage.text = "1";
			}
		}
		else if (SaveManager.upSpeL == 1)
		{
			if (speedPecentage.text != "2")
			{
				speedPecentage.text = "2";
			}
		}
		else if (SaveManager.upSpeL == 2)
		{
			if (speedPecentage.text != "3")
			{
				speedPecentage.text = "3";
			}
		}
		else if (SaveManager.upSpeL == 3)
		{
			if (speedPecentage.text != "4")
			{
				speedPecentage.text = "4";
			}
		}
		else if (SaveManager.upSpeL == 4)
		{
			if (speedPecentage.text != "5")
			{
				speedPecentage.text = "5";
			}
		}
		else if (SaveManager.upSpeL == 5 && speedPecentage.text != "MAX")
		{
			speedPecentage.text = "MAX";
		}
		if (SaveManager.upRelL == 0)
		{
			if (reloadPecentage.text != "1")
			{
				reloadPecentage.text = "1";
			}
		}
		else if (SaveManager.upRelL == 1)
		{
			if (reloadPecentage.text != "2")
			{
				reloadPecentage.text = "2";
			}
		}
		else if (SaveManager.upRelL == 2)
		{
			if (reloadPecentage.text != "3")
			{
				reloadPecentage.text = "3";
			}
		}
		else if (SaveManager.upRelL == 3)
		{
			if (reloadPecentage.text != "4")
			{
				reloadPecentage.text = "4";
			}
		}
		else if (SaveManager.upRelL == 4)
		{
			if (reloadPecentage.text != "5")
			{
				reloadPecentage.text = "5";
			}
		}
		else if (SaveManager.upRelL == 5 && reloadPecentage.text != "MAX")
		{
			reloadPecentage.text = "MAX";
		}
		if (SaveManager.upRebL == 0)
		{
			if (rebuildPecentage.text != "1")
			{
				rebuildPecentage.text = "1";
			}
		}
		else if (SaveManager.upRebL == 1)
		{
			if (rebuildPecentage.text != "2")
			{
				rebuildPecentage.text = "2";
			}
		}
		else if (SaveManager.upRebL == 2)
		{
			if (rebuildPecentage.text != "3")
			{
				rebuildPecentage.text = "3";
			}
		}
		else if (SaveManager.upRebL == 3)
		{
			if (rebuildPecentage.text != "4")
			{
				rebuildPecentage.text = "4";
			}
		}
		else if (SaveManager.upRebL == 4)
		{
			if (rebuildPecentage.text != "5")
			{
				rebuildPecentage.text = "5";
			}
		}
		else if (SaveManager.upRebL == 5 && rebuildPecentage.text != "MAX")
		{
			rebuildPecentage.text = "MAX";
		}
		if (SaveManager.upPowL < 5)
		{
			// Progress reads current / needed, and the bar's x scale is that fraction of 0.292,
			// the full width; for example, 120 of 500 gives 0.24 × 0.292 ≈ 0.070. Because level
			// holds floats, the division is not truncated.
			powerText.text = SaveManager.upPowLP.ToString() + " / " + level[SaveManager.upPowL].ToString();
			powerXPBar.transform.localScale = new Vector3(SaveManager.upPowLP / level[SaveManager.upPowL] * 0.292f, powerXPBar.transform.localScale.y, powerXPBar.transform.localScale.z);
		}
		else
		{
			powerText.text = "MAX";
			// At the maximum, the normal object is swapped for the max object and the bar is drawn
			// full.
			powerMain[0].SetActive(false);
			powerMain[1].SetActive(true);
			powerXPBar.transform.localScale = new Vector3(0.292f, powerXPBar.transform.localScale.y, powerXPBar.transform.localScale.z);
		}
		if (SaveManager.upSpeL < 5)
		{
			speedText.text = SaveManager.upSpeLP.ToString() + " / " + level[SaveManager.upSpeL].ToString();
			speedXPBar.transform.localScale = new Vector3(SaveManager.upSpeLP / level[SaveManager.upSpeL] * 0.292f, speedXPBar.transform.localScale.y, speedXPBar.transform.localScale.z);
		}
		else
		{
			speedText.text = "MAX";
			speedMain[0].SetActive(false);
			speedMain[1].SetActive(true);
			speedXPBar.transform.localScale = new Vector3(0.292f, speedXPBar.transform.localScale.y, speedXPBar.transform.localScale.z);
		}
		if (SaveManager.upRelL < 5)
		{
			reloadText.text = SaveManager.upRelLP.ToString() + " / " + level[SaveManager.upRelL].ToString();
			reloadXPBar.transform.localScale = new Vector3(SaveManager.upRelLP / level[SaveManager.upRelL] * 0.292f, reloadXPBar.transform.localScale.y, reloadXPBar.transform.localScale.z);
		}
		else
		{
			reloadText.text = "MAX";
			reloadMain[0].SetActive(false);
			reloadMain[1].SetActive(true);
			reloadXPBar.transform.localScale = new Vector3(0.292f, reloadXPBar.transform.localScale.y, reloadXPBar.transform.localScale.z);
		}
		if (SaveManager.upRebL < 5)
		{
			rebuildText.text = SaveManager.upRebLP.ToString() + " / " + level[SaveManager.upRebL].ToString();
			rebuildXPBar.transform.localScale = new Vector3(SaveManager.upRebLP / level[SaveManager.upRebL] * 0.292f, rebuildXPBar.transform.localScale.y, rebuildXPBar.transform.localScale.z);
		}
		else
		{
			rebuildText.text = "MAX";
			rebuildMain[0].SetActive(false);
			rebuildMain[1].SetActive(true);
			rebuildXPBar.transform.localScale = new Vector3(0.292f, rebuildXPBar.transform.localScale.y, rebuildXPBar.transform.localScale.z);
		}
		// A request is handled only below level 5; with no points left it is refused with the
		// warning flash and the refusal sound.
		if (UpgradeMenu.spendPower && SaveManager.upPowL < 5)
		{
			if (SaveManager.totalPoints > 0)
			{
				// This is the remaining progress to the next level; for example, level[2] = 500
				// with 120 already in gives 380.
				int pointsToNextLevel = (int)level[SaveManager.upPowL] - SaveManager.upPowLP;
				// With fewer points than needed, all of them go in and no level-up follows.
				// Otherwise exactly the remainder is taken and didLevel is set; for example, 1000
				// points against 380 needed leaves 620.
				if (SaveManager.totalPoints < pointsToNextLevel)
				{
					this.spendInPower = SaveManager.totalPoints;
					// Integer division by 60 sets the large step so the bulk moves in about 60
					// frames. Below 60 points it is 0, but the transfer then never uses the large
					// step.
					this.spendPointsMultiplier = this.spendInPower / 60;
					GUIManager.disableTouch = true;
					AudioManager.Instance.PlayUpgrading();
					// Points leave totalPoints here at once; the transfer below only moves them
					// into progress.
					SaveManager.totalPoints -= this.spendInPower;
					this.spendingInPower = true;
					UpgradeMenu.spendPower = false;
				}
				else if (SaveManager.totalPoints >= pointsToNextLevel)
				{
					this.spendInPower = pointsToNextLevel;
					this.spendPointsMultiplier = this.spendInPower / 60;
					GUIManager.disableTouch = true;
					AudioManager.Instance.PlayUpgrading();
					SaveManager.totalPoints -= this.spendInPower;
					this.didLevel = true;
					this.spendingInPower = true;
					UpgradeMenu.spendPower = false;
				}
				// The particle plays in either case and is stopped when the transfer ends.
				this.powerUpgradingParticle.Play();
			}
			else
			{
				GUIManager.disableTouch = false;
				this.textFlash = true;
				UpgradeMenu.spendPower = false;
				AudioManager.Instance.BuyNo();
			}
		}
		// One step is taken per frame: above 60 the step is the multiplier, from 11 to 60 it is 5,
		// and at 10 or less it is 1. Tracing 1000 points with multiplier 16: 59 steps reach 56,
		// ten steps of 5 reach 6, and six single steps reach 0, so 1000 points move in 75 frames.
		if (this.spendingInPower)
		{
			if (this.spendInPower > 0)
			{
				if (this.spendInPower > 60)
				{
					this.spendInPower -= this.spendPointsMultiplier;
					SaveManager.upPowLP += this.spendPointsMultiplier;
				}
				else if (this.spendInPower > 10 && this.spendInPower <= 60)
				{
					this.spendInPower -= 5;
					SaveManager.upPowLP += 5;
				}
				else
				{
					this.spendInPower--;
					SaveManager.upPowLP++;
				}
			}
			else
			{
				// The transfer has finished. A completed level resets progress to 0, raises both
				// upPowL and SaveManager.powerLevel, flags the achievement check and plays the
				// level-up sound.
				if (this.didLevel)
				{
					SaveManager.upPowLP = 0;
					SaveManager.upPowL++;
					SaveManager.powerLevel++;
					GUIManager.achievementUpgradesCheck = true;
					AudioManager.Instance.PlayPowerup();
					// Reaching level 5 spawns the max particle instead of the normal one.
					if (SaveManager.upPowL < 5)
					{
						UnityEngine.Object.Instantiate<GameObject>(levelGainParticle, powerMain[0].transform.position, Quaternion.identity);
					}
					else if (SaveManager.upPowL == 5)
					{
						UnityEngine.Object.Instantiate<GameObject>(levelGainParticleMax, powerMain[0].transform.position, Quaternion.identity);
					}
					this.didLevel = false;
				}
				// The state is cleared and touch is re-enabled whether or not a level was gained.
				this.spendInPower = 0;
				this.spendPointsMultiplier = 0;
				this.powerUpgradingParticle.Stop();
				GUIManager.disableTouch = false;
				this.spendingInPower = false;
			}
		}
		// Request handling works as for power, using the speed fields, particles, upSpeL and
		// upSpeLP.
		if (UpgradeMenu.spendSpeed && SaveManager.upSpeL < 5)
		{
			if (SaveManager.totalPoints > 0)
			{
				int pointsToNextLevel = (int)level[SaveManager.upSpeL] - SaveManager.upSpeLP;
				if (SaveManager.totalPoints < pointsToNextLevel)
				{
					this.spendInSpeed = SaveManager.totalPoints;
					this.spendPointsMultiplier = this.spendInSpeed / 60;
					GUIManager.disableTouch = true;
					AudioManager.Instance.PlayUpgrading();
					SaveManager.totalPoints -= this.spendInSpeed;
					this.spendingInSpeed = true;
					UpgradeMenu.spendSpeed = false;
				}
				else if (SaveManager.totalPoints >= pointsToNextLevel)
				{
					this.spendInSpeed = pointsToNextLevel;
					this.spendPointsMultiplier = this.spendInSpeed / 60;
					GUIManager.disableTouch = true;
					AudioManager.Instance.PlayUpgrading();
					SaveManager.totalPoints -= this.spendInSpeed;
					this.didLevel = true;
					this.spendingInSpeed = true;
					UpgradeMenu.spendSpeed = false;
				}
				this.speedUpgradingParticle.Play();
			}
			else
			{
				GUIManager.disableTouch = false;
				UpgradeMenu.spendSpeed = false;
				this.textFlash = true;
				AudioManager.Instance.BuyNo();
			}
		}
		// The per-frame transfer works as for power; it runs in the same Update as any other
		// active transfer.
		if (this.spendingInSpeed)
		{
			if (this.spendInSpeed > 0)
			{
				if (this.spendInSpeed > 60)
				{
					this.spendInSpeed -= this.spendPointsMultiplier;
					SaveManager.upSpeLP += this.spendPointsMultiplier;
				}
				else if (this.spendInSpeed > 10 && this.spendInSpeed <= 60)
				{
					this.spendInSpeed -= 5;
					SaveManager.upSpeLP += 5;
				}
				else
				{
					this.spendInSpeed--;
					SaveManager.upSpeLP++;
				}
			}
			else
			{
				if (this.didLevel)
				{
					// The finish works as for power, raising upSpeL and SaveManager.speedLevel.
					SaveManager.upSpeLP = 0;
					SaveManager.upSpeL++;
					SaveManager.speedLevel++;
					GUIManager.achievementUpgradesCheck = true;
					AudioManager.Instance.PlayPowerup();
					if (SaveManager.upSpeL < 5)
					{
						UnityEngine.Object.Instantiate<GameObject>(levelGainParticle, speedMain[0].transform.position, Quaternion.identity);
					}
					else if (SaveManager.upSpeL == 5)
					{
						UnityEngine.Object.Instantiate<GameObject>(levelGainParticleMax, speedMain[0].transform.position, Quaternion.identity);
					}
					this.didLevel = false;
				}
				this.spendInSpeed = 0;
				this.spendPointsMultiplier = 0;
				this.speedUpgradingParticle.Stop();
				GUIManager.disableTouch = false;
				this.spendingInSpeed = false;
			}
		}
		// Request handling works as for power, for reload.
		if (UpgradeMenu.spendReload && SaveManager.upRelL < 5)
		{
			if (SaveManager.totalPoints > 0)
			{
				int pointsToNextLevel = (int)level[SaveManager.upRelL] - SaveManager.upRelLP;
				if (SaveManager.totalPoints < pointsToNextLevel)
				{
					this.spendInReload = SaveManager.totalPoints;
					this.spendPointsMultiplier = this.spendInReload / 60;
					GUIManager.disableTouch = true;
					AudioManager.Instance.PlayUpgrading();
					SaveManager.totalPoints -= this.spendInReload;
					this.spendingInReload = true;
					UpgradeMenu.spendReload = false;
				}
				else if (SaveManager.totalPoints >= pointsToNextLevel)
				{
					this.spendInReload = pointsToNextLevel;
					this.spendPointsMultiplier = this.spendInReload / 60;
					GUIManager.disableTouch = true;
					AudioManager.Instance.PlayUpgrading();
					SaveManager.totalPoints -= this.spendInReload;
					this.didLevel = true;
					this.spendingInReload = true;
					UpgradeMenu.spendReload = false;
				}
				this.reloadUpgradingParticle.Play();
			}
			else
			{
				GUIManager.disableTouch = false;
				UpgradeMenu.spendReload = false;
				this.textFlash = true;
				AudioManager.Instance.BuyNo();
			}
		}
		if (this.spendingInReload)
		{
			if (this.spendInReload > 0)
			{
				if (this.spendInReload > 60)
				{
					this.spendInReload -= this.spendPointsMultiplier;
					SaveManager.upRelLP += this.spendPointsMultiplier;
				}
				else if (this.spendInReload > 10 && this.spendInReload <= 60)
				{
					this.spendInReload -= 5;
					SaveManager.upRelLP += 5;
				}
				else
				{
					this.spendInReload--;
					SaveManager.upRelLP++;
				}
			}
			else
			{
				if (this.didLevel)
				{
					// The finish works as for power, raising upRelL and SaveManager.reloadLevel.
					SaveManager.upRelLP = 0;
					SaveManager.upRelL++;
					SaveManager.reloadLevel++;
					GUIManager.achievementUpgradesCheck = true;
					AudioManager.Instance.PlayPowerup();
					if (SaveManager.upRelL < 5)
					{
						UnityEngine.Object.Instantiate<GameObject>(levelGainParticle, reloadMain[0].transform.position, Quaternion.identity);
					}
					else if (SaveManager.upRelL == 5)
					{
						UnityEngine.Object.Instantiate<GameObject>(levelGainParticleMax, reloadMain[0].transform.position, Quaternion.identity);
					}
					this.didLevel = false;
				}
				this.spendInReload = 0;
				this.spendPointsMultiplier = 0;
				this.reloadUpgradingParticle.Stop();
				GUIManager.disableTouch = false;
				this.spendingInReload = false;
			}
		}
		// Request handling works as for power, for rebuild.
		if (UpgradeMenu.spendRebuild && SaveManager.upRebL < 5)
		{
			if (SaveManager.totalPoints > 0)
			{
				int pointsToNextLevel = (int)level[SaveManager.upRebL] - SaveManager.upRebLP;
				if (SaveManager.totalPoints < pointsToNextLevel)
				{
					this.spendInRebuild = SaveManager.totalPoints;
					this.spendPointsMultiplier = this.spendInRebuild / 60;
					GUIManager.disableTouch = true;
					AudioManager.Instance.PlayUpgrading();
					SaveManager.totalPoints -= this.spendInRebuild;
					this.spendingInRebuild = true;
					UpgradeMenu.spendRebuild = false;
				}
				else if (SaveManager.totalPoints >= pointsToNextLevel)
				{
					this.spendInRebuild = pointsToNextLevel;
					this.spendPointsMultiplier = this.spendInRebuild / 60;
					GUIManager.disableTouch = true;
					AudioManager.Instance.PlayUpgrading();
					SaveManager.totalPoints -= this.spendInRebuild;
					this.didLevel = true;
					this.spendingInRebuild = true;
					UpgradeMenu.spendRebuild = false;
				}
				this.rebuildUpgradingParticle.Play();
			}
			else
			{
				GUIManager.disableTouch = false;
				UpgradeMenu.spendRebuild = false;
				this.textFlash = true;
				AudioManager.Instance.BuyNo();
			}
		}
		if (this.spendingInRebuild)
		{
			if (this.spendInRebuild > 0)
			{
				// These steps return from Update, unlike the other three transfers. Nothing
				// follows this block, so the result is the same, but code added below it would be
				// skipped while rebuild points are moving.
				if (this.spendInRebuild > 60)
				{
					this.spendInRebuild -= this.spendPointsMultiplier;
					SaveManager.upRebLP += this.spendPointsMultiplier;
					return;
				}
				if (this.spendInRebuild > 10 && this.spendInRebuild <= 60)
				{
					this.spendInRebuild -= 5;
					SaveManager.upRebLP += 5;
					return;
				}
				this.spendInRebuild--;
				SaveManager.upRebLP++;
				return;
			}
			else
			{
				// The finish works as for power, raising upRebL and SaveManager.rebuildLevel.
				if (this.didLevel)
				{
					SaveManager.upRebLP = 0;
					SaveManager.upRebL++;
					SaveManager.rebuildLevel++;
					GUIManager.achievementUpgradesCheck = true;
					AudioManager.Instance.PlayPowerup();
					if (SaveManager.upRebL < 5)
					{
						UnityEngine.Object.Instantiate<GameObject>(levelGainParticle, rebuildMain[0].transform.position, Quaternion.identity);
					}
					else if (SaveManager.upRebL == 5)
					{
						UnityEngine.Object.Instantiate<GameObject>(levelGainParticleMax, rebuildMain[0].transform.position, Quaternion.identity);
					}
					this.didLevel = false;
				}
				this.spendInRebuild = 0;
				this.spendPointsMultiplier = 0;
				this.rebuildUpgradingParticle.Stop();
				GUIManager.disableTouch = false;
				this.spendingInRebuild = false;
			}
		}
	}
}
