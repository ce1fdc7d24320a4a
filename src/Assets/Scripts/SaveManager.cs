/*
 * Keeps settings and play statistics in static fields and moves them to and from one save file
 * through ES2, each field under its own tag. LoadData reads every persisted field back if the file
 * exists; otherwise it calls SaveData, so a first run writes the defaults. The first time SaveData
 * runs on a device, it also sets the language from the device language, tracked by a PlayerPrefs
 * key. A field survives between runs only if both methods list it with the same tag and type.
 */
using UnityEngine;

public static class SaveManager {
	// SETTINGS
	public static int verticalSync = 1;		// Default
	/// <summary>
	/// Index set by SaveData from the device language; 0 is also the fallback for device languages
	/// not listed there.
	/// </summary>
	public static int language = 0;			// Default
	// DATA
	public static int timesOpened = 0;		// Default
	public static int gamesPlayed = 0;		// Default
	public static int totalPoints = 0;		// Default
	public static int actualTotalPoints = 0;		// Default
	public static int bestScore = 0;		// Default
	public static int missilesDestroyed = 0;	// Default
	public static int missilesLargeDestroyed = 0;	// Default
	public static int missilesSmallDestroyed = 0;	// Default
	public static int planesDestroyed = 0;		// Default
	public static int smartBombsDestroyed = 0;	// Default
	public static int powerupsObtained = 0;		// Default
	public static int citiesLost = 0;			// Default
	public static int silosLost = 0;			// Default
	public static int outsmarted = 0;			// Default
	public static int ARModePlayed = 0;		// Default
	public static int totalPointsEarned = 0;		// Default
	public static int powerLevel = 0;			// Default
	public static int speedLevel = 0;			// Default
	public static int reloadLevel = 0;		// Default
	public static int rebuildLevel = 0;		// Default
	public static int maxUpgrades = 0;		// Default
	// DATA - DAILIES
	public static int vibrate = 0;			// Default	
	public static int audioEnabled = 1;		// Default
	public static float audioVolume = 1f;	// Default
	/// <summary>
	/// Like audioEnabled, musicEnabled and the other float fields ending in Player, this is not
	/// read or written by LoadData or SaveData, so it starts from its initializer each launch.
	/// </summary>
	public static float effectsPlayer = .8f;
	public static float enemyExplodePlayer = .5f;
	public static float playerShootPlayer = .14f;
	public static float buttonsPlayer = .7f;
	public static int musicEnabled = 1;		// Default
	public static float musicVolume = 1f;	// Default
	public static float gameMusicPlayer = .4f;
	public static int holdStartFor15 = 0;	//1 = true
	/// <summary>
	/// These eight fields are saved as four pairs under tags dat21 to dat28, in the order declared
	/// here.
	/// </summary>
	public static int upPowL = 0;
	public static int upPowLP = 0;
	public static int upSpeL = 0;
	public static int upSpeLP = 0;
	public static int upRelL = 0;
	public static int upRelLP = 0;
	public static int upRebL = 0;
	public static int upRebLP = 0;
	// EXTRAS
	public static int tutorial = 0;
	
	#region Load Data
	/// <summary>
	/// Each Load uses the same tag and type argument as the matching Save in SaveData, for example
	/// audioVolume as a float under dat08. Changing one side without the other breaks the pairing.
	/// </summary>
	public static void LoadData() {
		if(ES2.Exists("atarimc.sav")) {
			// SETTINGS
			verticalSync = ES2.Load<int>("atarimc.sav?tag=dat01");
			language = ES2.Load<int>("atarimc.sav?tag=dat03");

			// DATA
			timesOpened = ES2.Load<int>("atarimc.sav?tag=dat04");
			gamesPlayed = ES2.Load<int>("atarimc.sav?tag=dat05");
			totalPoints = ES2.Load<int>("atarimc.sav?tag=dat06");
			bestScore = ES2.Load<int>("atarimc.sav?tag=dat07");
			
			// DATA - DAILIES
			audioVolume = ES2.Load<float>("atarimc.sav?tag=dat08");
			musicVolume = ES2.Load<float>("atarimc.sav?tag=dat09");
			vibrate = ES2.Load<int>("atarimc.sav?tag=dat10");
			actualTotalPoints = ES2.Load<int>("atarimc.sav?tag=dat17");
			holdStartFor15 = ES2.Load<int>("atarimc.sav?tag=dat19");
			upPowL = ES2.Load<int>("atarimc.sav?tag=dat21");
			upPowLP = ES2.Load<int>("atarimc.sav?tag=dat22");
			upSpeL = ES2.Load<int>("atarimc.sav?tag=dat23");
			upSpeLP = ES2.Load<int>("atarimc.sav?tag=dat24");
			upRelL = ES2.Load<int>("atarimc.sav?tag=dat25");
			upRelLP = ES2.Load<int>("atarimc.sav?tag=dat26");
			upRebL = ES2.Load<int>("atarimc.sav?tag=dat27");
			upRebLP = ES2.Load<int>("atarimc.sav?tag=dat28");
			missilesDestroyed = ES2.Load<int>("atarimc.sav?tag=dat29");
			missilesLargeDestroyed = ES2.Load<int>("atarimc.sav?tag=dat31");
			missilesSmallDestroyed = ES2.Load<int>("atarimc.sav?tag=dat32");
			planesDestroyed = ES2.Load<int>("atarimc.sav?tag=dat33");
			smartBombsDestroyed = ES2.Load<int>("atarimc.sav?tag=dat34");
			powerupsObtained = ES2.Load<int>("atarimc.sav?tag=dat36");
			citiesLost = ES2.Load<int>("atarimc.sav?tag=dat37");
			silosLost = ES2.Load<int>("atarimc.sav?tag=dat38");
			outsmarted = ES2.Load<int>("atarimc.sav?tag=dat39");
			ARModePlayed = ES2.Load<int>("atarimc.sav?tag=dat40");
			totalPointsEarned = ES2.Load<int>("atarimc.sav?tag=dat41");
			powerLevel = ES2.Load<int>("atarimc.sav?tag=dat42");
			speedLevel = ES2.Load<int>("atarimc.sav?tag=dat47");
			reloadLevel = ES2.Load<int>("atarimc.sav?tag=dat52");
			rebuildLevel = ES2.Load<int>("atarimc.sav?tag=dat57");
			maxUpgrades = ES2.Load<int>("atarimc.sav?tag=dat62");
		} else {
			// SAVE TO NEW SAVE FILE
			SaveData();
		}
	}
	#endregion
		
	#region Save Data
	public static void SaveData() {
		// Runs only while PlayerPrefs lacks langSet, so detection happens once per device. When it
		// runs, it overwrites any language value already loaded at that moment.
		if(!PlayerPrefs.HasKey("langSet")){
			// AUTO SET LANGUAGE BASED ON DEVICE SETTINGS
			if(Application.systemLanguage == SystemLanguage.Russian) // RU
			{
				SaveManager.language = 1;
			}
			else if(Application.systemLanguage == SystemLanguage.German) // GE
			{
				SaveManager.language = 2;
			}
			else if(Application.systemLanguage == SystemLanguage.ChineseSimplified) // CH
			{
				SaveManager.language = 3;
			}
			else if(Application.systemLanguage == SystemLanguage.Spanish) // SP
			{
				SaveManager.language = 4;
			}
			else if(Application.systemLanguage == SystemLanguage.French) // FR
			{
				SaveManager.language = 5;
			}
			else if(Application.systemLanguage == SystemLanguage.Italian) // IT
			{
				SaveManager.language = 6;
			}
			else if(Application.systemLanguage == SystemLanguage.Portuguese) // PO
			{
				SaveManager.language = 7;
			}
			else if(Application.systemLanguage == SystemLanguage.Japanese) // JA
			{
				SaveManager.language = 8;
			}
			else if(Application.systemLanguage == SystemLanguage.Korean) // KO
			{
				SaveManager.language = 9;
			}
			else // EN
			{
				SaveManager.language = 0;
			}
			
			// Marks detection as done so later saves keep the chosen language.
			PlayerPrefs.SetInt("langSet", 1);
		}
		
		// Writes PlayerPrefs, including langSet, to storage before the ES2 writes start.
		PlayerPrefs.Save();
		// SETTINGS
		ES2.Save<int>(verticalSync, "atarimc.sav?tag=dat01");
		ES2.Save<int>(language, "atarimc.sav?tag=dat03");
		
		// DATA
		ES2.Save<int>(timesOpened, "atarimc.sav?tag=dat04");
		ES2.Save<int>(gamesPlayed, "atarimc.sav?tag=dat05");
		ES2.Save<int>(totalPoints, "atarimc.sav?tag=dat06");
		ES2.Save<int>(bestScore, "atarimc.sav?tag=dat07");
	
		// DATA - DAILIES
		ES2.Save<float>(audioVolume, "atarimc.sav?tag=dat08");
		ES2.Save<float>(musicVolume, "atarimc.sav?tag=dat09");
		ES2.Save<int>(vibrate, "atarimc.sav?tag=dat10");
		ES2.Save<int>(actualTotalPoints, "atarimc.sav?tag=dat17");
		ES2.Save<int>(holdStartFor15, "atarimc.sav?tag=dat19");
		ES2.Save<int>(upPowL, "atarimc.sav?tag=dat21");
		ES2.Save<int>(upPowLP, "atarimc.sav?tag=dat22");
		ES2.Save<int>(upSpeL, "atarimc.sav?tag=dat23");
		ES2.Save<int>(upSpeLP, "atarimc.sav?tag=dat24");
		ES2.Save<int>(upRelL, "atarimc.sav?tag=dat25");
		ES2.Save<int>(upRelLP, "atarimc.sav?tag=dat26");
		ES2.Save<int>(upRebL, "atarimc.sav?tag=dat27");
		ES2.Save<int>(upRebLP, "atarimc.sav?tag=dat28");
		ES2.Save<int>(missilesDestroyed, "atarimc.sav?tag=dat29");
		ES2.Save<int>(missilesLargeDestroyed, "atarimc.sav?tag=dat31");
		ES2.Save<int>(missilesSmallDestroyed, "atarimc.sav?tag=dat32");
		ES2.Save<int>(planesDestroyed, "atarimc.sav?tag=dat33");
		ES2.Save<int>(smartBombsDestroyed, "atarimc.sav?tag=dat34");
		ES2.Save<int>(powerupsObtained, "atarimc.sav?tag=dat36");
		ES2.Save<int>(citiesLost, "atarimc.sav?tag=dat37");
		ES2.Save<int>(silosLost, "atarimc.sav?tag=dat38");
		ES2.Save<int>(outsmarted, "atarimc.sav?tag=dat39");
		ES2.Save<int>(ARModePlayed, "atarimc.sav?tag=dat40");
		ES2.Save<int>(totalPointsEarned, "atarimc.sav?tag=dat41");
		// The level fields and maxUpgrades use tags spaced five apart, from dat42 to dat62.
		ES2.Save<int>(powerLevel, "atarimc.sav?tag=dat42");
		ES2.Save<int>(speedLevel, "atarimc.sav?tag=dat47");
		ES2.Save<int>(reloadLevel, "atarimc.sav?tag=dat52");
		ES2.Save<int>(rebuildLevel, "atarimc.sav?tag=dat57");
		ES2.Save<int>(maxUpgrades, "atarimc.sav?tag=dat62");
	}
	#endregion
}
