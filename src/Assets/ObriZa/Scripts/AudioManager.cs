/*
 * Central sound player: a single instance, reached through Instance, plays one-shot effects on
 * pools of AudioSources and runs the background music. Each Play method checks that its clip is
 * assigned and sound is enabled, advances that pool's index round-robin, sets the clip and a
 * pitch, and plays, so rapid repeats overlap on different sources instead of cutting each other
 * off. Other scripts can also raise the public static flags, which Update consumes once per frame
 * to stop music, start a track or reapply volumes from SaveManager. Enabled states are loaded from
 * SaveManager in Start and written back when toggled.
 */
using UnityEngine;


public class AudioManager : MonoBehaviour {

	[Header("AUDIO PLAYERS")]
	public AudioSource GameMusicPlayer;
	public AudioSource[] ButtonsPlayer;
	public AudioSource[] EffectsPlayer;
	/// <summary>
	/// Both explosion methods share this pool and its index, just as the two menu sounds share
	/// ButtonsPlayer and every other effect shares EffectsPlayer.
	/// </summary>
	public AudioSource[] EnemyExplodePlayer;
	public AudioSource[] PlayerShootPlayer;


	[Header("AUDIO CLIPS")]
	public AudioClip menuClickClip;
	public AudioClip menuSelected;
	public AudioClip fail;
	public AudioClip enemyExplode;
	public AudioClip buyNo;
	public AudioClip roundStart;
	public AudioClip playerShoot;
	public AudioClip playerBomb;
	public AudioClip enemyBiggerExplode;
	public AudioClip powerup;
	public AudioClip upgrading;
	public AudioClip loseSilo;
	public AudioClip loseCity;
	public AudioClip loseShield;
	public AudioClip rebuilt;
    public AudioClip cantShoot;
	public AudioClip smartBomb;
	public AudioClip planeDropBombSplit;

	[Header("MUSIC CLIPS")]
	public AudioClip musicGame;
	public AudioClip musicShort;

	[Header("OTHER")]
	public bool audioEnabled;
	public bool musicEnabled;

	/// <summary>
	/// Delay state for PlayMusicShort: the short track starts once musicIntroTimer reaches
	/// musicIntroTime, half a second, in Update.
	/// </summary>
	bool musicIntroTiming = false;
	float musicIntroTimer = 0f;
	float musicIntroTime = .5f;

	/// <summary>
	/// Cooldown for ShootNo in seconds; starting at 1 means calls in roughly the first second after
	/// load play nothing.
	/// </summary>
	float shootNoTimer = 1f;

	/// <summary>
	/// Next-source index for each pool. Each Play call increments before playing, so with a pool of
	/// 3 the sources used are 1, 2, 0, 1 and so on.
	/// </summary>
	int playerShootRandom = 0;
	int enemyExplodeRandom = 0;
	int buttonsRandom = 0;
	int effectsRandom = 0;

	private static AudioManager instance;

	/// <summary>
	/// Set in Start, not Awake, so Instance is null until this component's Start has run.
	/// </summary>
	public static AudioManager Instance {
		get {
			return instance;
		}
	}

	void Start () {
		instance = this;

		// SaveManager stores the flags as 1 for on; any other value counts as off.
		if (SaveManager.audioEnabled == 1) {
			audioEnabled = true;
		}
		else {
			audioEnabled = false;
		}
		if (SaveManager.musicEnabled == 1) {
			musicEnabled = true;
		}
		else {
			musicEnabled = false;
		}

	}

	/// <summary>
	/// Toggles effect sound and persists the choice. Turning off stops every source in all four
	/// pools so nothing keeps ringing, while music is left to ChangeMusicState; turning on only
	/// re-enables later Play calls and resumes nothing.
	/// </summary>
	public void ChangeAudioState()  {
		if (audioEnabled) {// turn off
			audioEnabled = false;
			SaveManager.audioEnabled = 0;
			for (int i = 0; i < EnemyExplodePlayer.Length; i++) {
				EnemyExplodePlayer[i].Stop();
			}
			for (int i = 0; i < PlayerShootPlayer.Length; i++) {
				PlayerShootPlayer[i].Stop();
			}
			for (int i = 0; i < EffectsPlayer.Length; i++) {
				EffectsPlayer[i].Stop();
			}
			for (int i = 0; i < ButtonsPlayer.Length; i++) {
				ButtonsPlayer[i].Stop();
			}
		}
		else { // turn on
			audioEnabled = true;
			SaveManager.audioEnabled = 1;
		}
	}

	/// <summary>
	/// Same toggle for music; turning on does not restart a track, which waits for the next
	/// PlayMusicGame or PlayMusicShort.
	/// </summary>
	public void ChangeMusicState()  {
		if (musicEnabled) {// turn off
			musicEnabled = false;
			SaveManager.musicEnabled = 0;
			if (GameMusicPlayer) {
				GameMusicPlayer.Stop();
			}
		}
		else { // turn on
			musicEnabled = true;
			SaveManager.musicEnabled = 1;
		}
	}

	/// <summary>
	/// Requests from other scripts; Update acts on each once and clears it, with setVol cleared
	/// inside setVolumes.
	/// </summary>
	public static bool musicGameGo = false;
	public static bool musicShortGo = false;
	public static bool setVol = false;
	public static bool turnOffMusic = false;

	/// <summary>
	/// Only arms the timer; the short track starts from Update about half a second later through
	/// PlayMusicShort2. Calling again while armed does not restart the delay.
	/// </summary>
	public void PlayMusicShort() {
		musicIntroTiming = true;
	}
	public void PlayMusicShort2() {
		GameMusicPlayer.clip = musicShort;
		// Swapping the clip and calling Play replaces whatever track was playing and starts the
		// new one from its beginning.
		GameMusicPlayer.gameObject.GetComponent<AudioSource>().Play();
	}

	public void PlayMusicGame() {
		GameMusicPlayer.clip = musicGame;
		GameMusicPlayer.gameObject.GetComponent<AudioSource>().Play();
	}


	// CONTROL PLAY SOUNDS

	public void PlayPlayerShoot() {
		// The clip test uses UnityEngine.Object's bool conversion, which is false for an
		// unassigned clip; every Play method below repeats this guard, rotate, pitch and play
		// pattern.
		if ((playerShoot) && (audioEnabled)) {
			// Wraps to 0 after the last source; with a single-source pool the index stays 0.
			if (playerShootRandom < PlayerShootPlayer.Length - 1) {
				playerShootRandom++;
			}
			else {
				playerShootRandom = 0;
			}
			PlayerShootPlayer[playerShootRandom].clip = playerShoot;
			// A random pitch between 0.9 and 1.25 keeps repeated shots from sounding identical.
			PlayerShootPlayer[playerShootRandom].pitch = Random.Range(0.9f,1.25f);
			PlayerShootPlayer[playerShootRandom].Play();
		}
	}
		
	public void PlayMenuSelected() {
		if ((menuSelected) && (audioEnabled)) {
			if (buttonsRandom < ButtonsPlayer.Length - 1) {
				buttonsRandom++;
			}
			else {
				buttonsRandom = 0;
			}
			ButtonsPlayer[buttonsRandom].clip = menuSelected;
			ButtonsPlayer[buttonsRandom].pitch = Random.Range(1.2f,1.4f);
			ButtonsPlayer[buttonsRandom].Play();
		}
	}

	public void PlayMenuClick() {
		if ((menuClickClip) && (audioEnabled)) {
			if (buttonsRandom < ButtonsPlayer.Length - 1) {
				buttonsRandom++;
			}
			else {
				buttonsRandom = 0;
			}

			ButtonsPlayer[buttonsRandom].clip = menuClickClip;
			ButtonsPlayer[buttonsRandom].pitch = Random.Range(1.2f,1.4f);
			ButtonsPlayer[buttonsRandom].Play();
		}
	}

	public void PlayFail() {
		if ((fail) && (audioEnabled)) {
			if (effectsRandom < EffectsPlayer.Length - 1) {
				effectsRandom++;
			}
			else {
				effectsRandom = 0;
			}

			EffectsPlayer[effectsRandom].clip = fail;
			EffectsPlayer[effectsRandom].pitch = Random.Range(.8f,1.1f);
			EffectsPlayer[effectsRandom].Play();
		}
	}

	public void PlayPowerup() {
		if ((powerup) && (audioEnabled)) {
			if (effectsRandom < EffectsPlayer.Length - 1) {
				effectsRandom++;
			}
			else {
				effectsRandom = 0;
			}

			EffectsPlayer[effectsRandom].clip = powerup;
			EffectsPlayer[effectsRandom].pitch = Random.Range(.9f,1.1f);
			EffectsPlayer[effectsRandom].Play();
		}
	}

	public void PlayRoundStart() {
		if ((roundStart) && (audioEnabled)) {
			if (effectsRandom < EffectsPlayer.Length - 1) {
				effectsRandom++;
			}
			else {
				effectsRandom = 0;
			}

			EffectsPlayer[effectsRandom].clip = roundStart;
			// Fixed pitch of 1 plays this cue unaltered, unlike the randomized ones.
			EffectsPlayer[effectsRandom].pitch = 1f;
			EffectsPlayer[effectsRandom].Play();
		}
	}

	public void PlayUpgrading() {
		if ((upgrading) && (audioEnabled)) {
			if (effectsRandom < EffectsPlayer.Length - 1) {
				effectsRandom++;
			}
			else {
				effectsRandom = 0;
			}

			EffectsPlayer[effectsRandom].clip = upgrading;
			EffectsPlayer[effectsRandom].pitch = 1f;
			EffectsPlayer[effectsRandom].Play();
		}
	}

	public void PlayPlayerBomb() {
		if ((playerBomb) && (audioEnabled)) {
			if (effectsRandom < EffectsPlayer.Length - 1) {
				effectsRandom++;
			}
			else {
				effectsRandom = 0;
			}

			EffectsPlayer[effectsRandom].clip = playerBomb;
			EffectsPlayer[effectsRandom].pitch = Random.Range(.9f,1.25f);
			EffectsPlayer[effectsRandom].Play();
		}
	}

	public void BuyNo() {
		if ((buyNo) && (audioEnabled)) {
			if (effectsRandom < EffectsPlayer.Length - 1) {
				effectsRandom++;
			}
			else {
				effectsRandom = 0;
			}

			EffectsPlayer[effectsRandom].clip = buyNo;
			EffectsPlayer[effectsRandom].pitch = 1f;
			EffectsPlayer[effectsRandom].Play();
		}
	}

	public void ShootNo() {
		// Rate limit of at most one play per second. The timer is reset even when the clip is
		// missing or sound is off, so the cooldown applies either way.
		if (shootNoTimer <= 0) {
			if ((cantShoot) && (audioEnabled)) {
				if (effectsRandom < EffectsPlayer.Length - 1) {
					effectsRandom++;
				}
				else {
					effectsRandom = 0;
				}

				EffectsPlayer[effectsRandom].clip = cantShoot;
				EffectsPlayer[effectsRandom].pitch = 1f;
				EffectsPlayer[effectsRandom].Play();
			}
			shootNoTimer = 1f;}
	}

	public void LoseSilo() {
		if ((loseSilo) && (audioEnabled)) {
			if (effectsRandom < EffectsPlayer.Length - 1) {
				effectsRandom++;
			}
			else {
				effectsRandom = 0;
			}

			EffectsPlayer[effectsRandom].clip = loseSilo;
			EffectsPlayer[effectsRandom].pitch = Random.Range(.9f,1.1f);
			EffectsPlayer[effectsRandom].Play();
		}
	}

	public void LoseCity() {
		if ((loseCity) && (audioEnabled)) {
			if (effectsRandom < EffectsPlayer.Length - 1) {
				effectsRandom++;
			}
			else {
				effectsRandom = 0;
			}

			EffectsPlayer[effectsRandom].clip = loseCity;
			EffectsPlayer[effectsRandom].pitch = Random.Range(.9f,1.1f);
			EffectsPlayer[effectsRandom].Play();
		}
	}


	public void LoseShield() {
		if ((loseShield) && (audioEnabled)) {
			if (effectsRandom < EffectsPlayer.Length - 1) {
				effectsRandom++;
			}
			else {
				effectsRandom = 0;
			}

			EffectsPlayer[effectsRandom].clip = loseShield;
			EffectsPlayer[effectsRandom].pitch = Random.Range(.9f,1.1f);
			EffectsPlayer[effectsRandom].Play();
		}
	}

	public void Rebuilt() {
		if ((rebuilt) && (audioEnabled)) {
			if (effectsRandom < EffectsPlayer.Length - 1) {
				effectsRandom++;
			}
			else {
				effectsRandom = 0;
			}

			EffectsPlayer[effectsRandom].clip = rebuilt;
			EffectsPlayer[effectsRandom].pitch = Random.Range(1f,1.2f);
			EffectsPlayer[effectsRandom].Play();
		}
	}

	public void SmartBomb() {
		if ((smartBomb) && (audioEnabled)) {
			if (effectsRandom < EffectsPlayer.Length - 1) {
				effectsRandom++;
			}
			else {
				effectsRandom = 0;
			}

			EffectsPlayer[effectsRandom].clip = smartBomb;
			EffectsPlayer[effectsRandom].pitch = 1f;
			EffectsPlayer[effectsRandom].Play();
		}
	}

	public void PlaneDropBombSplit() {
		if ((planeDropBombSplit) && (audioEnabled)) {
			if (effectsRandom < EffectsPlayer.Length - 1) {
				effectsRandom++;
			}
			else {
				effectsRandom = 0;
			}

			EffectsPlayer[effectsRandom].clip = planeDropBombSplit;
			EffectsPlayer[effectsRandom].pitch = 1f;
			EffectsPlayer[effectsRandom].Play();
		}
	}

	// CONTROL EXPLODE SOUNDS

	public void PlayEnemyExplode() {
		if ((enemyExplode) && (audioEnabled)) {
			if (enemyExplodeRandom < EnemyExplodePlayer.Length - 1) {
				enemyExplodeRandom++;
			}
			else {
				enemyExplodeRandom = 0;
			}
			EnemyExplodePlayer[enemyExplodeRandom].clip = enemyExplode;
			// Wider pitch spread, 0.9 to 1.6, for the frequent small explosions than for the
			// bigger one.
			EnemyExplodePlayer[enemyExplodeRandom].pitch = Random.Range(.9f,1.6f);
			EnemyExplodePlayer[enemyExplodeRandom].Play();
		}
	}

	public void PlayEnemyBiggerExplode() {
		if ((enemyBiggerExplode) && (audioEnabled)) {
			if (enemyExplodeRandom < EnemyExplodePlayer.Length - 1) {
				enemyExplodeRandom++;
			}
			else {
				enemyExplodeRandom = 0;
			}
			EnemyExplodePlayer[enemyExplodeRandom].clip = enemyBiggerExplode;
			EnemyExplodePlayer[enemyExplodeRandom].pitch = Random.Range(.9f,1.2f);
			EnemyExplodePlayer[enemyExplodeRandom].Play();
		}
	}

	/// <summary>
	/// Order matters within a frame: a stop request runs before play requests, so if turnOffMusic
	/// and musicGameGo are both set, the game track ends up playing.
	/// </summary>
	public void Update () {
		if (turnOffMusic) {
			GameMusicPlayer.Stop();
			turnOffMusic = false;
		}
		if (shootNoTimer > 0) {
			// Counts down ShootNo's cooldown; it can dip slightly below zero, which ShootNo still
			// treats as ready.
			shootNoTimer -= Time.deltaTime;
		}
		if (setVol) {
			setVolumes();
		}

		if (musicShortGo) {
			PlayMusicShort();
			musicShortGo = false;
		}
		if (musicGameGo) {
			PlayMusicGame();
			musicGameGo = false;
		}
		if (musicIntroTiming) {
			musicIntroTimer += Time.deltaTime;
			// At 60 fps, for example, about 30 frames pass before the half-second threshold is
			// reached.
			if (musicIntroTimer >= musicIntroTime) {
				PlayMusicShort2();
				musicIntroTimer = 0f;
				musicIntroTiming = false;
			}
		}

	}

	/// <summary>
	/// Each pool's volume is its SaveManager channel level times the master audioVolume, so
	/// effectsPlayer 0.5 with audioVolume 0.8 gives 0.4; music uses musicVolume as its master
	/// instead.
	/// </summary>
	private void setVolumes() {
		for (int i = 0; i < EnemyExplodePlayer.Length; i++) {
			EnemyExplodePlayer[i].volume = SaveManager.enemyExplodePlayer * SaveManager.audioVolume;
		}
		for (int i = 0; i < PlayerShootPlayer.Length; i++) {
			PlayerShootPlayer[i].volume = SaveManager.playerShootPlayer * SaveManager.audioVolume;
		}
		for (int i = 0; i < EffectsPlayer.Length; i++) {
			EffectsPlayer[i].volume = SaveManager.effectsPlayer * SaveManager.audioVolume;
		}
		for (int i = 0; i < ButtonsPlayer.Length; i++) {
			ButtonsPlayer[i].volume = SaveManager.buttonsPlayer * SaveManager.audioVolume;
		}
		GameMusicPlayer.volume = SaveManager.gameMusicPlayer * SaveManager.musicVolume;

		setVol = false;
	}

}
