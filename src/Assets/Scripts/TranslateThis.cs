/*
 * Sets the text of groups of TextMesh objects to one of ten fixed translations, chosen by the
 * shared index SaveManager.language. Each label kind is a pair of inspector fields: a bool that
 * turns the kind on, and an array of TextMesh targets. On every frame, Update goes through the
 * kinds whose bool is set. For each one it builds that kind's string table, compares the chosen
 * entry with the text of the first target, and writes it to all targets only when they differ. The
 * component keeps no language state of its own, so a change to SaveManager.language made anywhere
 * else shows on the next frame without any call into this class.
 */
using UnityEngine;

/// <summary>
/// The component holds no copy of the language, so several instances in one scene stay in step just
/// by reading the same SaveManager.language index. No code here reads a kind's output back, and no
/// kind depends on another, so kinds can be switched on in any combination.
/// </summary>
public class TranslateThis : MonoBehaviour {

	[Header(" --> LANGUAGE")]
	public bool BUTTON_LANGUAGE;
	/// <summary>
	/// When the flag is set, this array needs at least one element, because Update reads element 0
	/// before the loop. An empty array throws IndexOutOfRangeException on every frame for as long
	/// as the flag stays on.
	/// </summary>
	public TextMesh[] TRANSLATE_LANGUAGE;

	[Header("  ")]
	[Header(" --> START")]
	public bool BUTTON_START;
	public TextMesh[] TRANSLATE_START;

	[Header("  ")]
	[Header(" --> TUTORIAL")]
	public bool BUTTON_TUTORIAL;
	public TextMesh[] TRANSLATE_TUTORIAL;

	[Header("  ")]
	[Header(" --> OPTIONS")]
	public bool BUTTON_OPTIONS;
	public TextMesh[] TRANSLATE_OPTIONS;

	[Header("  ")]
	[Header(" --> QUIT")]
	public bool BUTTON_QUIT;
	public TextMesh[] TRANSLATE_QUIT;

	[Header("  ")]
	[Header(" --> UNLOCK")]
	public bool BUTTON_UNLOCK;
	public TextMesh[] TRANSLATE_UNLOCK;

	[Header("  ")]
	[Header(" --> LOCKED")]
	public bool BUTTON_LOCKED;
	public TextMesh[] TRANSLATE_LOCKED;

	[Header("  ")]
	[Header(" --> BACK")]
	public bool BUTTON_BACK;
	public TextMesh[] TRANSLATE_BACK;

	[Header("  ")]
	[Header(" --> SOUND")]
	public bool BUTTON_SOUND;
	public TextMesh[] TRANSLATE_SOUND;

	[Header("  ")]
	[Header(" --> MUSIC")]
	public bool BUTTON_MUSIC;
	public TextMesh[] TRANSLATE_MUSIC;

	[Header("  ")]
	[Header(" --> VIBRATE")]
	public bool BUTTON_VIBRATE;
	public TextMesh[] TRANSLATE_VIBRATE;

	[Header("  ")]
	[Header(" --> VIDEO")]
	public bool BUTTON_VIDEO;
	public TextMesh[] TRANSLATE_VIDEO;

	[Header("  ")]
	[Header(" --> CONTROLS")]
	public bool BUTTON_CONTROLS;
	public TextMesh[] TRANSLATE_CONTROLS;

	[Header("  ")]
	[Header(" --> APPLY")]
	public bool BUTTON_APPLY;
	public TextMesh[] TRANSLATE_APPLY;

	[Header("  ")]
	[Header(" --> FULLSCREEN")]
	public bool BUTTON_FULLSCREEN;
	public TextMesh[] TRANSLATE_FULLSCREEN;

	[Header("  ")]
	[Header(" --> VSYNC")]
	public bool BUTTON_VSYNC;
	public TextMesh[] TRANSLATE_VSYNC;

	[Header("  ")]
	[Header(" --> EXTRA FX")]
	public bool BUTTON_EXTRAFX;
	public TextMesh[] TRANSLATE_EXTRAFX;

	[Header("  ")]
	[Header(" --> CUSTOM")]
	public bool BUTTON_CUSTOM;
	public TextMesh[] TRANSLATE_CUSTOM;

	[Header("  ")]
	[Header(" --> DEFAULT")]
	public bool BUTTON_DEFAULT;
	public TextMesh[] TRANSLATE_DEFAULT;

	[Header("  ")]
	[Header(" --> RESUME")]
	public bool BUTTON_RESUME;
	public TextMesh[] TRANSLATE_RESUME;

	[Header("  ")]
	[Header(" --> END ROUND")]
	public bool BUTTON_ENDROUND;
	public TextMesh[] TRANSLATE_ENDROUND;

	[Header("  ")]
	[Header(" --> NEXT")]
	public bool BUTTON_NEXT;
	public TextMesh[] TRANSLATE_NEXT;

	[Header("  ")]
	[Header(" --> CLOSE")]
	public bool BUTTON_CLOSE;
	public TextMesh[] TRANSLATE_CLOSE;

	[Header("  ")]
	[Header(" --> COLLECT")]
	public bool BUTTON_COLLECT;
	public TextMesh[] TRANSLATE_COLLECT;

	[Header("  ")]
	[Header(" --> AVOID")]
	public bool BUTTON_AVOID;
	public TextMesh[] TRANSLATE_AVOID;

	[Header("  ")]
	[Header(" --> TWEET SCORE")]
	public bool BUTTON_TWEETSCORE;
	public TextMesh[] TRANSLATE_TWEETSCORE;

	[Header("  ")]
	[Header(" --> LEADERBOARD")]
	public bool BUTTON_LEADERBOARD;
	public TextMesh[] TRANSLATE_LEADERBOARD;

	[Header("  ")]
	[Header(" --> RESTART")]
	public bool BUTTON_RESTART;
	public TextMesh[] TRANSLATE_RESTART;

	[Header("  ")]
	[Header(" --> SCORE")]
	public bool BUTTON_SCORE;
	public TextMesh[] TRANSLATE_SCORE;

	[Header("  ")]
	[Header(" --> HIGHSCORE")]
	public bool BUTTON_HIGHSCORE;
	public TextMesh[] TRANSLATE_HIGHSCORE;

	[Header("  ")]
	[Header(" --> PAUSED")]
	public bool BUTTON_PAUSED;
	public TextMesh[] TRANSLATE_PAUSED;

	[Header("  ")]
	[Header(" --> Thank you for playing!")]
	public bool BUTTON_Thankyouforplaying;
	/// <summary>
	/// Unlike most kinds, this one writes a whole sentence rather than a short label. Any text
	/// already on its targets is replaced in full.
	/// </summary>
	public TextMesh[] TRANSLATE_Thankyouforplaying;

	[Header("  ")]
	[Header(" --> SHIP SELECT")]
	public bool BUTTON_SHIPSELECT;
	public TextMesh[] TRANSLATE_SHIPSELECT;

	[Header("  ")]
	[Header(" --> AUTO FIRE")]
	public bool BUTTON_AUTOFIRE;
	public TextMesh[] TRANSLATE_AUTOFIRE;

	[Header("  ")]
	[Header(" --> TURN LEFT")]
	public bool BUTTON_TURNLEFT;
	public TextMesh[] TRANSLATE_TURNLEFT;

	[Header("  ")]
	[Header(" --> TURN RIGHT")]
	public bool BUTTON_TURNRIGHT;
	public TextMesh[] TRANSLATE_TURNRIGHT;

	[Header("  ")]
	[Header(" --> SHOOT")]
	public bool BUTTON_SHOOT;
	public TextMesh[] TRANSLATE_SHOOT;

	[Header("  ")]
	[Header(" --> BOMB")]
	public bool BUTTON_BOMB;
	public TextMesh[] TRANSLATE_BOMB;

	[Header("  ")]
	[Header(" --> BOOST")]
	public bool BUTTON_BOOST;
	public TextMesh[] TRANSLATE_BOOST;

	[Header("  ")]
	[Header(" --> BRAKE")]
	public bool BUTTON_BRAKE;
	public TextMesh[] TRANSLATE_BRAKE;

	[Header("  ")]
	[Header(" --> DESTROY")]
	public bool BUTTON_DESTROY;
	public TextMesh[] TRANSLATE_DESTROY;

	[Header("  ")]
	[Header(" --> SLOW DOWN")]
	public bool BUTTON_SLOWDOWN;
	public TextMesh[] TRANSLATE_SLOWDOWN;

	[Header("  ")]
	[Header(" --> PIVOT")]
	public bool BUTTON_PIVOT;
	public TextMesh[] TRANSLATE_PIVOT;

	[Header("  ")]
	[Header(" --> TURN")]
	public bool BUTTON_TURN;
	public TextMesh[] TRANSLATE_TURN;

	[Header("  ")]
	[Header(" --> GATHER")]
	public bool BUTTON_GATHER;
	public TextMesh[] TRANSLATE_GATHER;

	[Header("  ")]
	[Header(" --> DIAMOINSTRUCT01")]
	public bool BUTTON_DIAMOINSTRUCT01;
	public TextMesh[] TRANSLATE_DIAMOINSTRUCT01;

	[Header("  ")]
	[Header(" --> DIAMOINSTRUCT02")]
	public bool BUTTON_DIAMOINSTRUCT02;
	public TextMesh[] TRANSLATE_DIAMOINSTRUCT02;

	[Header("  ")]
	[Header(" --> DIAMOINSTRUCT03")]
	public bool BUTTON_DIAMOINSTRUCT03;
	public TextMesh[] TRANSLATE_DIAMOINSTRUCT03;

	[Header("  ")]
	[Header(" --> DIAMOINSTRUCT04")]
	public bool BUTTON_DIAMOINSTRUCT04;
	public TextMesh[] TRANSLATE_DIAMOINSTRUCT04;

	[Header("  ")]
	[Header(" --> ROUND TIME:")]
	public bool BUTTON_ROUNDTIME;
	/// <summary>
	/// The caption kinds from here down to BEST SCORE replace the whole text of their targets. A
	/// number shown next to a caption must therefore live in a different TextMesh, or it would be
	/// overwritten here.
	/// </summary>
	public TextMesh[] TRANSLATE_ROUNDTIME;

	[Header("  ")]
	[Header(" --> TIME SITTING STILL:")]
	public bool BUTTON_TIMESITTINGSTILL;
	public TextMesh[] TRANSLATE_TIMESITTINGSTILL;

	[Header("  ")]
	[Header(" --> POINTS GRABBED:")]
	public bool BUTTON_POINTSGRABBED;
	public TextMesh[] TRANSLATE_POINTSGRABBED;

	[Header("  ")]
	[Header(" --> TRACKS CROSSED:")]
	public bool BUTTON_TRACKSCROSSED;
	public TextMesh[] TRANSLATE_TRACKSCROSSED;

	[Header("  ")]
	[Header(" --> TRIANGLES FILLED:")]
	public bool BUTTON_TRIANGLESFILLED;
	public TextMesh[] TRANSLATE_TRIANGLESFILLED;

	[Header("  ")]
	[Header(" --> DIAMONDS FILLED:")]
	public bool BUTTON_DIAMONDSFILLED;
	public TextMesh[] TRANSLATE_DIAMONDSFILLED;

	[Header("  ")]
	[Header(" --> ENEMIES SMASHED:")]
	public bool BUTTON_ENEMIESSMASHED;
	public TextMesh[] TRANSLATE_ENEMIESSMASHED;

	[Header("  ")]
	[Header(" --> CLOSE CALLS:")]
	public bool BUTTON_CLOSECALLS;
	public TextMesh[] TRANSLATE_CLOSECALLS;

	[Header("  ")]
	[Header(" --> ROUND SCORE:")]
	public bool BUTTON_ROUNDSCORE;
	public TextMesh[] TRANSLATE_ROUNDSCORE;

	[Header("  ")]
	[Header(" --> BEST SCORE:")]
	public bool BUTTON_BESTSCORE;
	public TextMesh[] TRANSLATE_BESTSCORE;

	[Header("  ")]
	[Header(" --> DING-DONG")]
	public bool BUTTON_DINGDONG;
	public TextMesh[] TRANSLATE_DINGDONG;

	[Header("  ")]
	[Header(" --> DING DONG MODE")]
	public bool BUTTON_DINGDONGMODE;
	public TextMesh[] TRANSLATE_DINGDONGMODE;

	[Header("  ")]
	[Header(" --> UPGRADES")]
	public bool BUTTON_UPGRADES;
	public TextMesh[] TRANSLATE_UPGRADES;

	[Header("  ")]
	[Header(" --> RECHARGE")]
	public bool BUTTON_RECHARGE;
	public TextMesh[] TRANSLATE_RECHARGE;

	[Header("  ")]
	[Header(" --> POWER")]
	public bool BUTTON_POWER;
	public TextMesh[] TRANSLATE_POWER;

	[Header("  ")]
	[Header(" --> RELOAD")]
	public bool BUTTON_RELOAD;
	public TextMesh[] TRANSLATE_RELOAD;

	[Header("  ")]
	[Header(" --> SPEED")]
	public bool BUTTON_SPEED;
	public TextMesh[] TRANSLATE_SPEED;

	[Header("  ")]
	[Header(" --> REBUILD")]
	public bool BUTTON_REBUILD;
	public TextMesh[] TRANSLATE_REBUILD;

	[Header("  ")]
	[Header(" --> MAX")]
	public bool BUTTON_MAX;
	public TextMesh[] TRANSLATE_MAX;

	[Header("  ")]
	[Header(" --> RESTOREPURCHASE")]
	public bool BUTTON_RESTOREPURCHASE;
	/// <summary>
	/// Declared before THEEND and POINTSTOSPEND but handled last in Update. Because the kinds share
	/// no state, this order has no effect on the result.
	/// </summary>
	public TextMesh[] TRANSLATE_RESTOREPURCHASE;

	[Header("  ")]
	[Header(" --> THEEND")]
	public bool BUTTON_THEEND;
	public TextMesh[] TRANSLATE_THEEND;

	[Header("  ")]
	[Header(" --> POINTSTOSPEND")]
	public bool BUTTON_POINTSTOSPEND;
	public TextMesh[] TRANSLATE_POINTSTOSPEND;


	void Start () {
	
	}
	

	/// <summary>
	/// Runs once per frame. Each enabled kind repeats the same three steps: build its table, check
	/// target 0, then rewrite all targets if needed. A language change therefore reaches every
	/// enabled label within one frame, and frames without a change cost only one string comparison
	/// per kind.
	/// </summary>
	void Update () {
		
		///// LANGUAGE /////
		if (BUTTON_LANGUAGE) {
			// This table fixes the index order every other table follows: 0 English, 1 Russian, 2
			// German, 3 Simplified Chinese, 4 Spanish, 5 French, 6 Italian, 7 Portuguese, 8
			// Japanese, 9 Korean. Adding a language means adding an entry at the same position in
			// every table. Each entry is the language's own name, so with language 3 all targets
			// read 简体中文.
			string[] textLANGUAGE = {
				"ENGLISH", "РУССКИЙ", "DEUTSCH", "简体中文", "ESPAÑOL", "FRANÇAIS", "ITALIANO", "PORTUGUÊS", "日本人", "한국어"
			};
			// SaveManager.language must lie in 0–9. Any other value throws
			// IndexOutOfRangeException on this ten-entry table. Only element 0 is compared, so a
			// later target whose text was changed elsewhere is not restored until element 0 itself
			// differs from the table entry.
			if (TRANSLATE_LANGUAGE [0].text !=  textLANGUAGE [SaveManager.language]) {
				// The loop writes the same string to every target, element 0 included. After one
				// pass all targets agree, so the check above skips the loop on later frames until
				// the language changes.
				for (int i = 0; i < TRANSLATE_LANGUAGE.Length; i++) {
					TRANSLATE_LANGUAGE [i].text =  textLANGUAGE [SaveManager.language];
				}
			}
		}

		///// START /////
		if (BUTTON_START) {
			// English and German share the entry "START". Going from language 0 to 2 compares
			// "START" with "START", finds no difference and writes nothing, which is correct
			// because the text is already right.
			string[] textSTART = {
				"START", "НАЧАТЬ", "START", "开始", "INICIO", "COMMENCER", "AVVIA", "COMEÇAR", "始める", "시작"
			};
			// The != operator on C# strings compares contents, not references. A table rebuilt on
			// each frame therefore still matches text written on an earlier frame.
			if (TRANSLATE_START [0].text !=  textSTART [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_START.Length; i++) {
					TRANSLATE_START [i].text =  textSTART [SaveManager.language];
				}
			}
		}

		///// TUTORIAL /////
		if (BUTTON_TUTORIAL) {
			// English, Spanish, Italian and Portuguese (0, 4, 6, 7) share one entry, so switching
			// among those four leaves the targets untouched.
			string[] textTUTORIAL = {
				"TUTORIAL", "РУКОВОДСТВО", "ANLEITUNG", "教程", "TUTORIAL", "DIDACTICIEL", "TUTORIAL", "TUTORIAL", "チュートリアル", "튜토리얼"
			};
			if (TRANSLATE_TUTORIAL [0].text !=  textTUTORIAL [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_TUTORIAL.Length; i++) {
					TRANSLATE_TUTORIAL [i].text =  textTUTORIAL [SaveManager.language];
				}
			}
		}

		///// OPTIONS /////
		if (BUTTON_OPTIONS) {
			// English and French (0 and 5) share their entry, so switching between them rewrites
			// nothing.
			string[] textOPTIONS = {
				"OPTIONS", "НАСТРОЙКИ", "OPTIONEN", "选项", "OPCIONES", "OPTIONS", "OPZIONI", "OPÇÕES", "選択", "옵션"
			};
			if (TRANSLATE_OPTIONS [0].text !=  textOPTIONS [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_OPTIONS.Length; i++) {
					TRANSLATE_OPTIONS [i].text =  textOPTIONS [SaveManager.language];
				}
			}
		}

		///// QUIT /////
		if (BUTTON_QUIT) {
			// The Russian entry here is the same text as the Russian entry of the END ROUND table,
			// so both kinds show one caption under language 1.
			string[] textQUIT = {
				"QUIT", "ВЫХОД", "BEENDEN", "退出", "SALIR", "QUITTER", "ESCI", "SAIR", "止める", "중지"
			};
			if (TRANSLATE_QUIT [0].text !=  textQUIT [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_QUIT.Length; i++) {
					TRANSLATE_QUIT [i].text =  textQUIT [SaveManager.language];
				}
			}
		}

		///// UNLOCK /////
		if (BUTTON_UNLOCK) {
			// Spanish and Portuguese (4 and 7) share an entry, so switching between those two
			// languages leaves element 0 matching and skips the loop.
			string[] textUNLOCK = {
				"UNLOCK", "ОТКРЫТЬ", "FREISCHALTEN", "解锁", "DESBLOQUEAR", "DÉBLOQUER", "SBLOCCA", "DESBLOQUEAR", "開ける", "잠금 해제"
			};
			if (TRANSLATE_UNLOCK [0].text !=  textUNLOCK [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_UNLOCK.Length; i++) {
					TRANSLATE_UNLOCK [i].text =  textUNLOCK [SaveManager.language];
				}
			}
		}

		///// LOCKED /////
		if (BUTTON_LOCKED) {
			// As in the UNLOCK table, indices 4 and 7 hold the same text, so a change between them
			// writes nothing.
			string[] textLOCKED = {
				"LOCKED", "ЗАПЕРТЫЙ", "GESPERRT", "未解锁", "BLOQUEADO", "VERROUILLÉ", "BLOCCATO", "BLOQUEADO", "閉めた", "잠금"
			};
			if (TRANSLATE_LOCKED [0].text !=  textLOCKED [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_LOCKED.Length; i++) {
					TRANSLATE_LOCKED [i].text =  textLOCKED [SaveManager.language];
				}
			}
		}

		///// BACK /////
		if (BUTTON_BACK) {
			// All ten entries differ, so any change of language makes the next frame rewrite every
			// target of this kind.
			string[] textBACK = {
				"BACK", "НАЗАД", "ZURÜCK", "返回", "ATRÁS", "RETOUR", "INDIETRO", "VOLTAR", "バック", "뒤로"
			};
			if (TRANSLATE_BACK [0].text !=  textBACK [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_BACK.Length; i++) {
					TRANSLATE_BACK [i].text =  textBACK [SaveManager.language];
				}
			}
		}

		///// SOUND /////
		if (BUTTON_SOUND) {
			// All ten entries differ. The German entry is a single compound word, written
			// unchanged like every other entry.
			string[] textSOUND = {
				"SOUND", "ЗВУК", "TONEFFEKTE", "声音", "SONIDO", "SON", "SUONO", "SOM", "音", "사운드"
			};
			if (TRANSLATE_SOUND [0].text !=  textSOUND [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_SOUND.Length; i++) {
					TRANSLATE_SOUND [i].text =  textSOUND [SaveManager.language];
				}
			}
		}

		///// MUSIC /////
		if (BUTTON_MUSIC) {
			// Spanish and Portuguese (4 and 7) share an entry, but Italian (6) is spelled without
			// the accent. A switch between 4 and 6 therefore still rewrites the targets.
			string[] textMUSIC = {
				"MUSIC", "МУЗЫКА", "MUSIK", "音乐", "MÚSICA", "MUSIQUE", "MUSICA", "MÚSICA", "音楽", "음악"
			};
			if (TRANSLATE_MUSIC [0].text !=  textMUSIC [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_MUSIC.Length; i++) {
					TRANSLATE_MUSIC [i].text =  textMUSIC [SaveManager.language];
				}
			}
		}

		///// VIBRATE /////
		if (BUTTON_VIBRATE) {
			// All ten entries differ, so the targets are rewritten after any language change.
			string[] textVIBRATE = {
				"VIBRATE", "ВИБРИРОВАТЬ", "VIBRIEREN", "震动", "VIBRACIÓN", "VIBRATIONS", "VIBRAZIONE", "VIBRAR", "振動する", "진동"
			};
			if (TRANSLATE_VIBRATE [0].text !=  textVIBRATE [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_VIBRATE.Length; i++) {
					TRANSLATE_VIBRATE [i].text =  textVIBRATE [SaveManager.language];
				}
			}
		}

		///// VIDEO /////
		if (BUTTON_VIDEO) {
			// English, German, Spanish and Italian (0, 2, 4, 6) share one entry. For example,
			// going from 2 to 4 compares equal strings and skips the loop.
			string[] textVIDEO = {
				"VIDEO", "ВИДЕО", "VIDEO", "视频", "VIDEO", "VIDÉO", "VIDEO", "VÍDEO", "ビデオ", "비디오"
			};
			if (TRANSLATE_VIDEO [0].text !=  textVIDEO [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_VIDEO.Length; i++) {
					TRANSLATE_VIDEO [i].text =  textVIDEO [SaveManager.language];
				}
			}
		}

		///// CONTROLS /////
		if (BUTTON_CONTROLS) {
			// Spanish and Portuguese (4 and 7) share an entry, so switching between them leaves
			// the targets as they are.
			string[] textCONTROLS = {
				"CONTROLS", "УПРАВЛЕНИЕ", "STEUERUNG", "控制", "CONTROLES", "CONTRÔLES", "CONTROLLI", "CONTROLES", "制御", "컨트롤"
			};
			if (TRANSLATE_CONTROLS [0].text !=  textCONTROLS [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_CONTROLS.Length; i++) {
					TRANSLATE_CONTROLS [i].text =  textCONTROLS [SaveManager.language];
				}
			}
		}

		///// APPLY /////
		if (BUTTON_APPLY) {
			// Indices 4 and 7 hold the same text, so only changes that leave that pair rewrite the
			// targets.
			string[] textAPPLY = {
				"APPLY", "ПРИНЯТЬ", "ANWENDEN", "应用", "APLICAR", "APPLIQUER", "APPLICA", "APLICAR", "応用する", "적용하기"
			};
			if (TRANSLATE_APPLY [0].text !=  textAPPLY [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_APPLY.Length; i++) {
					TRANSLATE_APPLY [i].text =  textAPPLY [SaveManager.language];
				}
			}
		}

		///// FULLSCREEN /////
		if (BUTTON_FULLSCREEN) {
			// All ten entries differ, and several contain a space. Each entry is written as one
			// string, so any line breaking is left to the TextMesh.
			string[] textFULLSCREEN = {
				"FULLSCREEN", "ПОЛНОЭКРАННЫЙ", "VOLLBILD", "全屏", "PANTALLA COMPLETA", "PLEIN ÉCRAN", "SCHERMO INTERO", "TELA CHEIA", "全スクリーン", "전체화면"
			};
			if (TRANSLATE_FULLSCREEN [0].text !=  textFULLSCREEN [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_FULLSCREEN.Length; i++) {
					TRANSLATE_FULLSCREEN [i].text =  textFULLSCREEN [SaveManager.language];
				}
			}
		}

		///// VSYNC /////
		if (BUTTON_VSYNC) {
			// English and Italian (0 and 6) share an entry, so a switch between those two writes
			// nothing.
			string[] textVSYNC = {
				"VSYNC", "ВЕРТИКАЛЬНАЯ СИНХРОНИЗАЦИЯ", "VERTIKALE SYNCHRONISATION", "垂直同步", "SINC. V", "V-SYNC", "VSYNC", "SINCRONIZAÇÃO VERTICAL", "ビデオ同期化", "수직 동기신호"
			};
			if (TRANSLATE_VSYNC [0].text !=  textVSYNC [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_VSYNC.Length; i++) {
					TRANSLATE_VSYNC [i].text =  textVSYNC [SaveManager.language];
				}
			}
		}

		///// EXTRAFX /////
		if (BUTTON_EXTRAFX) {
			// All ten entries differ, so any language change rewrites the targets on the next
			// frame.
			string[] textEXTRAFX = {
				"EXTRA FX", "ПОСЛЕДСТВИЯ", "AUSWIRKUNGEN", "扩展效果", "EFECTOS", "EFFETS", "EFFETTI", "EFEITOS", "エクストラ FX", "추가 특수효과"
			};
			if (TRANSLATE_EXTRAFX [0].text !=  textEXTRAFX [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_EXTRAFX.Length; i++) {
					TRANSLATE_EXTRAFX [i].text =  textEXTRAFX [SaveManager.language];
				}
			}
		}

		///// CUSTOM /////
		if (BUTTON_CUSTOM) {
			// Spanish and Portuguese (4 and 7) share an entry, so a switch between them writes
			// nothing.
			string[] textCUSTOM = {
				"CUSTOM", "ИЗМЕНЕНИЕ", "ANPASSEN", "更改", "PERSONALIZAR", "CUSTOMISER", "PERSONALIZZATO", "PERSONALIZAR", "カスタム", "맞춤형"
			};
			if (TRANSLATE_CUSTOM [0].text !=  textCUSTOM [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_CUSTOM.Length; i++) {
					TRANSLATE_CUSTOM [i].text =  textCUSTOM [SaveManager.language];
				}
			}
		}

		///// DEFAULT /////
		if (BUTTON_DEFAULT) {
			// All ten entries differ. The Spanish entry is much longer than the others, and it is
			// written unchanged like the rest.
			string[] textDEFAULT = {
				"DEFAULT", "ПО УМОЛЧАНИЮ", "STANDARD", "默认", "QUITAR PERSONALIZACIÓN", "PAR DÉFAUT", "PREDEFINITO", "PADRÃO", "デフォルト", "기본"
			};
			if (TRANSLATE_DEFAULT [0].text !=  textDEFAULT [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_DEFAULT.Length; i++) {
					TRANSLATE_DEFAULT [i].text =  textDEFAULT [SaveManager.language];
				}
			}
		}

		///// RESUME /////
		if (BUTTON_RESUME) {
			// Spanish and Portuguese (4 and 7) share an entry. The Japanese and Korean entries (8
			// and 9) are the same strings as in the RESTART table, so both kinds read alike under
			// those languages.
			string[] textRESUME = {
				"RESUME", "ПРОДОЛЖИТЬ", "FORTSETZEN", "恢复", "CONTINUAR", "CONTINUER", "RIPRENDI", "CONTINUAR", "再開する", "다시 시작"
			};
			if (TRANSLATE_RESUME [0].text !=  textRESUME [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_RESUME.Length; i++) {
					TRANSLATE_RESUME [i].text =  textRESUME [SaveManager.language];
				}
			}
		}

		///// ENDROUND /////
		if (BUTTON_ENDROUND) {
			// The Russian and Portuguese entries (1 and 7) are the same strings as in the QUIT
			// table. Under those languages, targets of both kinds show one caption.
			string[] textENDROUND = {
				"END ROUND", "ВЫХОД", "RUNDE BEENDEN", "结束回合", "FINALIZAR RONDA", "SORTIR", "FINISCI TURNO", "SAIR", "エンドラウンド", "마지막 라운드"
			};
			if (TRANSLATE_ENDROUND [0].text !=  textENDROUND [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_ENDROUND.Length; i++) {
					TRANSLATE_ENDROUND [i].text =  textENDROUND [SaveManager.language];
				}
			}
		}

		///// NEXT /////
		if (BUTTON_NEXT) {
			// All ten entries differ, so every language change triggers a rewrite.
			string[] textNEXT = {
				"NEXT", "СЛЕДУЮЩИЙ", "NÄCHSTER", "下一个", "SIGUIENTE", "SUIVANT", "PROSSIMO", "PRÓXIMO", "次の", "다음"
			};
			if (TRANSLATE_NEXT [0].text !=  textNEXT [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_NEXT.Length; i++) {
					TRANSLATE_NEXT [i].text =  textNEXT [SaveManager.language];
				}
			}
		}

		///// CLOSE /////
		if (BUTTON_CLOSE) {
			// All ten entries differ, so every language change triggers a rewrite.
			string[] textCLOSE = {
				"CLOSE", "ЗАКРЫТЬ", "SCHLIESSEN", "关", "CERRAR", "FERMER", "CHIUDI", "FECHAR", "クローズ", "닫기"
			};
			if (TRANSLATE_CLOSE [0].text !=  textCLOSE [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_CLOSE.Length; i++) {
					TRANSLATE_CLOSE [i].text =  textCLOSE [SaveManager.language];
				}
			}
		}

		///// COLLECT /////
		if (BUTTON_COLLECT) {
			// The entries at 3, 6, 8 and 9 are the same strings as in the GATHER table, so both
			// kinds show one caption under those languages.
			string[] textCOLLECT = {
				"COLLECT", "СОБИРАТЬ", "SAMMELN", "收集", "RECOGER", "COLLECTER", "RACCOGLI", "COLETE", "集める", "모으기"
			};
			if (TRANSLATE_COLLECT [0].text !=  textCOLLECT [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_COLLECT.Length; i++) {
					TRANSLATE_COLLECT [i].text =  textCOLLECT [SaveManager.language];
				}
			}
		}

		///// AVOID /////
		if (BUTTON_AVOID) {
			// Spanish and Portuguese (4 and 7) share an entry. The Chinese entry contains a space
			// and is written as one string.
			string[] textAVOID = {
				"AVOID", "ИЗБЕГАТЬ", "VERMEIDEN", "避免 避开", "EVITAR", "ÉVITER", "EVITA", "EVITAR", "避ける", "피하기"
			};
			if (TRANSLATE_AVOID [0].text !=  textAVOID [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_AVOID.Length; i++) {
					TRANSLATE_AVOID [i].text =  textAVOID [SaveManager.language];
				}
			}
		}

		///// TWEETSCORE /////
		if (BUTTON_TWEETSCORE) {
			// All ten entries differ, so any language change rewrites the targets.
			string[] textTWEETSCORE = {
				"TWEET SCORE", "ДОЛЯ", "TWITTERN", "分享得分到推特", "TUITEAR PUNTAJE", "PARTAGER", "TWITTA PUNTEGGIO", "COMPARTILHAR", "ツイートスコア", "트위스 점수"
			};
			if (TRANSLATE_TWEETSCORE [0].text !=  textTWEETSCORE [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_TWEETSCORE.Length; i++) {
					TRANSLATE_TWEETSCORE [i].text =  textTWEETSCORE [SaveManager.language];
				}
			}
		}

		///// LEADERBOARD /////
		if (BUTTON_LEADERBOARD) {
			// All ten entries differ. The Chinese entry contains a space and is written unchanged.
			string[] textLEADERBOARD = {
				"LEADERBOARD", "ДОСКА ЛИДЕРОВ", "BESTENLISTE", "高分 排行榜", "TABLA DE CLASIF.", "CLASSEMENT", "CLASSIFICA", "MELHOR RESULTADO", "リーダーボード", "점수판"
			};
			if (TRANSLATE_LEADERBOARD [0].text !=  textLEADERBOARD [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_LEADERBOARD.Length; i++) {
					TRANSLATE_LEADERBOARD [i].text =  textLEADERBOARD [SaveManager.language];
				}
			}
		}

		///// RESTART /////
		if (BUTTON_RESTART) {
			// Spanish and Portuguese (4 and 7) share an entry. Entries 8 and 9 match the RESUME
			// table.
			string[] textRESTART = {
				"RESTART", "ПЕРЕЗАПУСК", "NEUSTART", "重新开始", "REINICIAR", "RECOMMENCER", "RIAVVIA", "REINICIAR", "再開する", "다시 시작"
			};
			if (TRANSLATE_RESTART [0].text !=  textRESTART [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_RESTART.Length; i++) {
					TRANSLATE_RESTART [i].text =  textRESTART [SaveManager.language];
				}
			}
		}

		///// SCORE /////
		if (BUTTON_SCORE) {
			// The English entry reads LAST SCORE, while French (5) reads SCORE, so the English
			// caption is longer than the kind's name.
			string[] textSCORE = {
				"LAST SCORE", "ГОЛ", "PUNKTE", "得分", "PUNTUACIÓN", "SCORE", "PUNTEGGIO", "PONTO", "スコア", "점수"
			};
			if (TRANSLATE_SCORE [0].text !=  textSCORE [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_SCORE.Length; i++) {
					TRANSLATE_SCORE [i].text =  textSCORE [SaveManager.language];
				}
			}
		}

		///// HIGHSCORE /////
		if (BUTTON_HIGHSCORE) {
			// All ten entries differ, so any language change rewrites the targets.
			string[] textHIGHSCORE = {
				"HIGH SCORE", "РЕКОРД", "HIGHSCORE", "最高得分", "PUNTUACIÓN MÁS ALTA", "MEILLEUR SCORE", "PUNTEGGIO MIGLIORE", "PONTUAÇÃO MÁXIMA", "高いスコア", "최고 점수"
			};
			if (TRANSLATE_HIGHSCORE [0].text !=  textHIGHSCORE [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_HIGHSCORE.Length; i++) {
					TRANSLATE_HIGHSCORE [i].text =  textHIGHSCORE [SaveManager.language];
				}
			}
		}

		///// PAUSED /////
		if (BUTTON_PAUSED) {
			// English and French (0 and 5) share one entry, and Italian and Portuguese (6 and 7)
			// share another. A switch within either pair writes nothing.
			string[] textPAUSED = {
				"PAUSED", "ПАУЗА", "PAUSIERT", "暂停", "PAUSADO", "PAUSED", "PAUSA", "PAUSA", "中止した", "일시 정지"
			};
			if (TRANSLATE_PAUSED [0].text !=  textPAUSED [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_PAUSED.Length; i++) {
					TRANSLATE_PAUSED [i].text =  textPAUSED [SaveManager.language];
				}
			}
		}

		///// Thankyouforplaying /////
		if (BUTTON_Thankyouforplaying) {
			// Each entry is a full sentence followed by the same suffix. Since the suffix is equal
			// in all ten, only the sentence part decides whether the comparison below finds a
			// difference.
			string[] textThankyouforplaying = {
				"Thank you for playing! - @studiohandle", "Спасибо за игру! - @studiohandle", "Vielen Dank für's Spielen! - @studiohandle", "谢谢你来玩！ - @studiohandle", "¡Gracias por jugar! - @studiohandle", "Merci d'avoir joué! - @studiohandle", "Grazie per aver giocato! - @studiohandle", "Obrigado por jogar! - @studiohandle", "ゲームをしていただいてありがとう！ - @studiohandle", "플레이해 주셔서 감사합니다! - @studiohandle"
			};
			if (TRANSLATE_Thankyouforplaying [0].text !=  textThankyouforplaying [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_Thankyouforplaying.Length; i++) {
					TRANSLATE_Thankyouforplaying [i].text =  textThankyouforplaying [SaveManager.language];
				}
			}
		}

		///// SHIPSELECT /////
		if (BUTTON_SHIPSELECT) {
			// All ten entries differ. The Portuguese entry is a single word, unlike the two-word
			// entries around it.
			string[] textSHIPSELECT = {
				"SHIP SELECT", "ВЫБРАТЬ КОРАБЛЬ", "SCHIFF AUSWÄHLEN", "船舶选择", "SELECCIONAR NAVE", "SÉLECTIONNER VAISSEAU", "SELEZIONE NAVE", "NAVE", "シップセレクト", "배 선택"
			};
			if (TRANSLATE_SHIPSELECT [0].text !=  textSHIPSELECT [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_SHIPSELECT.Length; i++) {
					TRANSLATE_SHIPSELECT [i].text =  textSHIPSELECT [SaveManager.language];
				}
			}
		}

		///// AUTOFIRE /////
		if (BUTTON_AUTOFIRE) {
			// Spanish and Portuguese (4 and 7) share an entry, so a switch between them writes
			// nothing.
			string[] textAUTOFIRE = {
				"AUTOFIRE", "АВТОСТРЕЛЬБА", "AUTOM. FEUERN", "自动", "AUTOMÁTICO", "TIR AUTO", "FUOCO AUTOMATICO", "AUTOMÁTICO", "自動連射", "자동 발사"
			};
			if (TRANSLATE_AUTOFIRE [0].text !=  textAUTOFIRE [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_AUTOFIRE.Length; i++) {
					TRANSLATE_AUTOFIRE [i].text =  textAUTOFIRE [SaveManager.language];
				}
			}
		}

		///// TURNLEFT /////
		if (BUTTON_TURNLEFT) {
			// All ten entries differ, so every language change rewrites the targets.
			string[] textTURNLEFT = {
				"TURN LEFT", "НАЛЕВО", "LINKS", "左转", "IZQUIERDA", "TOURNER GAUCHE", "GIRA A SINISTRA", "ESQUERDA", "左に曲がる", "왼쪽으로 돌기"
			};
			if (TRANSLATE_TURNLEFT [0].text !=  textTURNLEFT [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_TURNLEFT.Length; i++) {
					TRANSLATE_TURNLEFT [i].text =  textTURNLEFT [SaveManager.language];
				}
			}
		}

		///// TURNRIGHT /////
		if (BUTTON_TURNRIGHT) {
			// All ten entries differ, so every language change rewrites the targets.
			string[] textTURNRIGHT = {
				"TURN RIGHT", "НАПРАВО", "RECHTS", "右转", "DERECHO", "TOURNER DROITE", "GIRA A DESTRA", "DIREITA", "右に曲がる", "오른쪽으로 돌기"
			};
			if (TRANSLATE_TURNRIGHT [0].text !=  textTURNRIGHT [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_TURNRIGHT.Length; i++) {
					TRANSLATE_TURNRIGHT [i].text =  textTURNRIGHT [SaveManager.language];
				}
			}
		}

		///// SHOOT /////
		if (BUTTON_SHOOT) {
			// All ten entries differ, so every language change rewrites the targets.
			string[] textSHOOT = {
				"SHOOT", "СТРЕЛЯТЬ", "SCHIESSEN", "射击", "DISPARAR", "TIRER", "SPARA", "DISPARO", "撃つ", "쏘기"
			};
			if (TRANSLATE_SHOOT [0].text !=  textSHOOT [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_SHOOT.Length; i++) {
					TRANSLATE_SHOOT [i].text =  textSHOOT [SaveManager.language];
				}
			}
		}

		///// BOMB /////
		if (BUTTON_BOMB) {
			// German and French (2 and 5) share one entry, and Spanish, Italian and Portuguese (4,
			// 6, 7) share another. Switching within either group leaves the targets untouched.
			string[] textBOMB = {
				"BOMB", "БОМБИТЬ", "BOMBE", "炸弹", "BOMBA", "BOMBE", "BOMBA", "BOMBA", "爆弾を落とす", "폭탄"
			};
			if (TRANSLATE_BOMB [0].text !=  textBOMB [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_BOMB.Length; i++) {
					TRANSLATE_BOMB [i].text =  textBOMB [SaveManager.language];
				}
			}
		}

		///// BOOST /////
		if (BUTTON_BOOST) {
			// Spanish, French, Italian and Portuguese (4 to 7) share one entry. Moving among those
			// four compares equal strings and skips the loop.
			string[] textBOOST = {
				"BOOST", "БЫСТРО", "SCHNELL", "快速 推动", "TURBO", "TURBO", "TURBO", "TURBO", "ブースト", "부스트"
			};
			if (TRANSLATE_BOOST [0].text !=  textBOOST [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_BOOST.Length; i++) {
					TRANSLATE_BOOST [i].text =  textBOOST [SaveManager.language];
				}
			}
		}

		///// BRAKE /////
		if (BUTTON_BRAKE) {
			// The entries at 1, 2, 4, 5 and 7 are the same strings as in the SLOWDOWN table, so
			// those two kinds read alike under those languages.
			string[] textBRAKE = {
				"BRAKE", "ТОРМОЗ", "BREMSE", "制动", "FRENO", "RALENTIR", "FRENA", "FREIO", "ブレーキをかける", "브레이크"
			};
			if (TRANSLATE_BRAKE [0].text !=  textBRAKE [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_BRAKE.Length; i++) {
					TRANSLATE_BRAKE [i].text =  textBRAKE [SaveManager.language];
				}
			}
		}

		///// DESTROY /////
		if (BUTTON_DESTROY) {
			// Spanish and Portuguese (4 and 7) share an entry, so a switch between them writes
			// nothing.
			string[] textDESTROY = {
				"DESTROY", "УНИЧТОЖИТЬ", "ZERSTÖREN", "破坏", "DESTRUIR", "DÉTRUIRE", "DISTRUGGI", "DESTRUIR", "破壊する", "파괴"
			};
			if (TRANSLATE_DESTROY [0].text !=  textDESTROY [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_DESTROY.Length; i++) {
					TRANSLATE_DESTROY [i].text =  textDESTROY [SaveManager.language];
				}
			}
		}

		///// SLOWDOWN /////
		if (BUTTON_SLOWDOWN) {
			// The English entry is one word, unlike the kind's header. Spanish and Italian (4 and
			// 6) share an entry here, and several entries repeat the BRAKE table.
			string[] textSLOWDOWN = {
				"SLOWDOWN", "ТОРМОЗ", "BREMSE", "减速", "FRENO", "RALENTIR", "FRENO", "FREIO", "減速する", "속도 늦추기"
			};
			if (TRANSLATE_SLOWDOWN [0].text !=  textSLOWDOWN [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_SLOWDOWN.Length; i++) {
					TRANSLATE_SLOWDOWN [i].text =  textSLOWDOWN [SaveManager.language];
				}
			}
		}

		///// PIVOT /////
		if (BUTTON_PIVOT) {
			// English and French (0 and 5) share an entry, so a switch between them writes
			// nothing.
			string[] textPIVOT = {
				"PIVOT", "СТЕРЖЕНЬ", "SCHWENKEN", "枢", "PIVOTE", "PIVOT", "PERNO", "PIVÔ", "ピボット", "중심점"
			};
			if (TRANSLATE_PIVOT [0].text !=  textPIVOT [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_PIVOT.Length; i++) {
					TRANSLATE_PIVOT [i].text =  textPIVOT [SaveManager.language];
				}
			}
		}

		///// TURN /////
		if (BUTTON_TURN) {
			// All ten entries differ, so every language change rewrites the targets.
			string[] textTURN = {
				"TURN", "ПОВОРОТ", "DREHEN", "转", "GIRAR", "TOURNER", "TURNO", "VIRAR", "まわる", "돌기"
			};
			if (TRANSLATE_TURN [0].text !=  textTURN [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_TURN.Length; i++) {
					TRANSLATE_TURN [i].text =  textTURN [SaveManager.language];
				}
			}
		}

		///// GATHER /////
		if (BUTTON_GATHER) {
			// The entries at 3, 6, 8 and 9 are the same strings as in the COLLECT table.
			string[] textGATHER = {
				"GATHER", "ПОМОГИ", "VERSAMMELN", "收集", "REUNIR", "RECUEILLIR", "RACCOGLI", "COLETAR", "集める", "모으기"
			};
			if (TRANSLATE_GATHER [0].text !=  textGATHER [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_GATHER.Length; i++) {
					TRANSLATE_GATHER [i].text =  textGATHER [SaveManager.language];
				}
			}
		}

		///// DIAMOINSTRUCT01 /////
		if (BUTTON_DIAMOINSTRUCT01) {
			string[] textDIAMOINSTRUCT01 = {
				"DIAMOINSTRUCT01", 
				"", 
				"", 
				"", 
				"", 
				"", 
				"", 
				"", 
				"1111111", 
				"1111111", 
			};
			if (TRANSLATE_DIAMOINSTRUCT01 [0].text !=  textDIAMOINSTRUCT01 [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_DIAMOINSTRUCT01.Length; i++) {
					TRANSLATE_DIAMOINSTRUCT01 [i].text =  textDIAMOINSTRUCT01 [SaveManager.language];
				}
			}
		}

		///// DIAMOINSTRUCT02 /////
		if (BUTTON_DIAMOINSTRUCT02) {
			string[] textDIAMOINSTRUCT02 = {
				"DIAMOINSTRUCT02", 
				"", 
				"", 
				"", 
				"", 
				"", 
				"", 
				"", 
				"1111111", 
				"1111111", 
			};
			if (TRANSLATE_DIAMOINSTRUCT02 [0].text !=  textDIAMOINSTRUCT02 [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_DIAMOINSTRUCT02.Length; i++) {
					TRANSLATE_DIAMOINSTRUCT02 [i].text =  textDIAMOINSTRUCT02 [SaveManager.language];
				}
			}
		}

		///// DIAMOINSTRUCT03 /////
		if (BUTTON_DIAMOINSTRUCT03) {
			string[] textDIAMOINSTRUCT03 = {
				"DIAMOINSTRUCT03", 
				"", 
				"", 
				"", 
				"", 
				"", 
				"", 
				"", 
				"1111111", 
				"1111111", 
			};
			if (TRANSLATE_DIAMOINSTRUCT03 [0].text !=  textDIAMOINSTRUCT03 [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_DIAMOINSTRUCT03.Length; i++) {
					TRANSLATE_DIAMOINSTRUCT03 [i].text =  textDIAMOINSTRUCT03 [SaveManager.language];
				}
			}
		}

		///// DIAMOINSTRUCT04 /////
		if (BUTTON_DIAMOINSTRUCT04) {
			string[] textDIAMOINSTRUCT04 = {
				"DIAMOINSTRUCT04", 
				"", 
				"", 
				"", 
				"", 
				"", 
				"", 
				"", 
				"1111111", 
				"1111111", 
			};
			if (TRANSLATE_DIAMOINSTRUCT04 [0].text !=  textDIAMOINSTRUCT04 [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_DIAMOINSTRUCT04.Length; i++) {
					TRANSLATE_DIAMOINSTRUCT04 [i].text =  textDIAMOINSTRUCT04 [SaveManager.language];
				}
			}
		}

		///// ROUNDTIME /////
		if (BUTTON_ROUNDTIME) {
			// The caption kinds from here on overwrite the whole text of their targets, as noted
			// at their fields. Language 0 gives "ROUND TIME:".
			string[] textROUNDTIME = {
				"ROUND TIME:", "КРУГЛОЕ ВРЕМЯ:", "RUNDENZEIT:", "回合时间:", "TIEMPO REDONDO:", "TEMPS:", "TEMPO TURNO", "TEMPO NO TURNO:", "ラウンドタイム:", "라운드 타임:"
			};
			if (TRANSLATE_ROUNDTIME [0].text !=  textROUNDTIME [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_ROUNDTIME.Length; i++) {
					TRANSLATE_ROUNDTIME [i].text =  textROUNDTIME [SaveManager.language];
				}
			}
		}

		///// TIMESITTINGSTILL /////
		if (BUTTON_TIMESITTINGSTILL) {
			// Entries mix ASCII and full-width colons. Each is compared and written exactly as
			// stored, so the colon form is part of what makes two entries equal or not.
			string[] textTIMESITTINGSTILL = {
				"TIME SITTING STILL:", "НЕ ПЕРЕДВИЖЕНИЕ:", "ZEIT IN STILLSTAND:", "没有移动：", "NO SE MUEVE:", "TEMPS RESTÉ IMMOBILE:", "TEMPO FERMO A:", "PARADO:", "じっとしている時間:", "시간 위치 고정:"
			};
			if (TRANSLATE_TIMESITTINGSTILL [0].text !=  textTIMESITTINGSTILL [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_TIMESITTINGSTILL.Length; i++) {
					TRANSLATE_TIMESITTINGSTILL [i].text =  textTIMESITTINGSTILL [SaveManager.language];
				}
			}
		}

		///// POINTSGRABBED /////
		if (BUTTON_POINTSGRABBED) {
			// All ten entries differ, so every language change rewrites the captions.
			string[] textPOINTSGRABBED = {
				"POINTS GRABBED:", "ОЧКИ:", "PUNKTE:", "获取的积分:", "PUNTOS:", "POINTS COLLECTÉS:", "PUNTI OTTENUTI:", "PONTOS:", "捉えたポイント:", "획득한 포인트:"
			};
			if (TRANSLATE_POINTSGRABBED [0].text !=  textPOINTSGRABBED [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_POINTSGRABBED.Length; i++) {
					TRANSLATE_POINTSGRABBED [i].text =  textPOINTSGRABBED [SaveManager.language];
				}
			}
		}

		///// TRACKSCROSSED /////
		if (BUTTON_TRACKSCROSSED) {
			// All ten entries differ, so every language change rewrites the captions.
			string[] textTRACKSCROSSED = {
				"TRACKS CROSSED:", "СЛЕДЫ:", "LINIEN:", "交叉的轨数:", "PISTAS:", "PISTES TRAVERSES:", "TRACCIATI ATTRAVERSATI:", "FAIXAS:", "横断したトラック:", "지나간 트랙:"
			};
			if (TRANSLATE_TRACKSCROSSED [0].text !=  textTRACKSCROSSED [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_TRACKSCROSSED.Length; i++) {
					TRANSLATE_TRACKSCROSSED [i].text =  textTRACKSCROSSED [SaveManager.language];
				}
			}
		}

		///// TRIANGLESFILLED /////
		if (BUTTON_TRIANGLESFILLED) {
			// All ten entries differ, so every language change rewrites the captions.
			string[] textTRIANGLESFILLED = {
				"TRIANGLES FILLED:", "ТРЕУГОЛЬНИКИ:", "DREIECKE:", "三角形：", "TRIANGULOS:", "TRIANGLES REMPLIS:", "TRIANGOLI RIEMPITI:", "TRIÂNGULOS:", "埋めたトライアスロン:", "채운 삼각형:"
			};
			if (TRANSLATE_TRIANGLESFILLED [0].text !=  textTRIANGLESFILLED [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_TRIANGLESFILLED.Length; i++) {
					TRANSLATE_TRIANGLESFILLED [i].text =  textTRIANGLESFILLED [SaveManager.language];
				}
			}
		}

		///// DIAMONDSFILLED /////
		if (BUTTON_DIAMONDSFILLED) {
			// All ten entries differ, so every language change rewrites the captions.
			string[] textDIAMONDSFILLED = {
				"DIAMONDS FILLED:", "АЛМАЗЫ:", "DIAMANTEN:", "菱形填充:", "DIAMANTES", "DIAMANTS REMPLIS:", "DIAMANTI COMPLETATI:", "DIAMANTES:", "埋めたダイアモンド:", "채운 다이아몬드:"
			};
			if (TRANSLATE_DIAMONDSFILLED [0].text !=  textDIAMONDSFILLED [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_DIAMONDSFILLED.Length; i++) {
					TRANSLATE_DIAMONDSFILLED [i].text =  textDIAMONDSFILLED [SaveManager.language];
				}
			}
		}

		///// ENEMIESSMASHED /////
		if (BUTTON_ENEMIESSMASHED) {
			// All ten entries differ, so every language change rewrites the captions.
			string[] textENEMIESSMASHED = {
				"ENEMIES SMASHED:", "ВРАГИ:", "FEINDE:", "敌人：", "ENEMIGOS:", "ENNEMIS DÉTRUITS:", "NEMICI DISTRUTTI:", "INIMIGOS:", "完砕した敵：", "충돌한 적:"
			};
			if (TRANSLATE_ENEMIESSMASHED [0].text !=  textENEMIESSMASHED [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_ENEMIESSMASHED.Length; i++) {
					TRANSLATE_ENEMIESSMASHED [i].text =  textENEMIESSMASHED [SaveManager.language];
				}
			}
		}

		///// CLOSECALLS /////
		if (BUTTON_CLOSECALLS) {
			// All ten entries differ. The German entry is a single long compound word, written
			// unchanged.
			string[] textCLOSECALLS = {
				"CLOSE CALLS:", "НА ВОЛОСОК ОТ:", "BEINAHEZUSAMMENSTÖẞE:", "千钧一发：", "CIERRE LLAMADA:", "DE JUSTESSE:", "PER UN SOFFIO:", "FECHAR CHAMADA:", "クロースコール：", "위기일발:"
			};
			if (TRANSLATE_CLOSECALLS [0].text !=  textCLOSECALLS [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_CLOSECALLS.Length; i++) {
					TRANSLATE_CLOSECALLS [i].text =  textCLOSECALLS [SaveManager.language];
				}
			}
		}

		///// ROUNDSCORE /////
		if (BUTTON_ROUNDSCORE) {
			// All ten entries differ, so every language change rewrites the captions.
			string[] textROUNDSCORE = {
				"ROUND SCORE:", "ЭТОТ РАЙОН:", "DIESE RUNDE:", "回合得分:", "ESTA RONDA:", "SCORE PARTIE:", "PUNTEGGIO TURNO", "ESTA RODADA:", "ラウンドスコア:", "라운드 점수:"
			};
			if (TRANSLATE_ROUNDSCORE [0].text !=  textROUNDSCORE [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_ROUNDSCORE.Length; i++) {
					TRANSLATE_ROUNDSCORE [i].text =  textROUNDSCORE [SaveManager.language];
				}
			}
		}

		///// BESTSCORE /////
		if (BUTTON_BESTSCORE) {
			// All ten entries differ, so every language change rewrites the captions.
			string[] textBESTSCORE = {
				"BEST SCORE:", "ЛУЧШИЙ РЕЗУЛЬТАТ:", "BESTES ERGEBNIS:", "最佳得分：", "MEJOR PUNTUACIÓN:", "MEILLEUR SCORE:", "MIGLIOR PUNTEGGIO", "MELHOR PONTUAÇÃO:", "最上のスコア:", "최고 점수:"
			};
			if (TRANSLATE_BESTSCORE [0].text !=  textBESTSCORE [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_BESTSCORE.Length; i++) {
					TRANSLATE_BESTSCORE [i].text =  textBESTSCORE [SaveManager.language];
				}
			}
		}

		///// DINGDONG /////
		if (BUTTON_DINGDONG) {
			// Entries 0 to 7 are identical, so switching among the first eight languages never
			// rewrites the targets. Entry 8 ends in a space, and that space is part of the
			// comparison.
			string[] textDINGDONG = {
				"DING-DONG", "DING-DONG", "DING-DONG", "DING-DONG", "DING-DONG", "DING-DONG", "DING-DONG", "DING-DONG", "デングドング ", "딩동"
			};
			if (TRANSLATE_DINGDONG [0].text !=  textDINGDONG [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_DINGDONG.Length; i++) {
					TRANSLATE_DINGDONG [i].text =  textDINGDONG [SaveManager.language];
				}
			}
		}

		///// DINGDONGMODE /////
		if (BUTTON_DINGDONGMODE) {
			string[] textDINGDONGMODE = new string[10];
			if (TRANSLATE_DINGDONGMODE [0].text !=  textDINGDONGMODE [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_DINGDONGMODE.Length; i++) {
					TRANSLATE_DINGDONGMODE [i].text =  textDINGDONGMODE [SaveManager.language];
				}
			}
		}

		///// UPGRADES /////
		if (BUTTON_UPGRADES) {
			// All ten entries differ, so every language change rewrites the targets.
			string[] textUPGRADES = {
				"UPGRADES", "УЛУЧШЕНИЯ", "VERBESSERUNGEN", "升级", "MEJORAS", "AMÉLIORATIONS", "POTENZIAMENTI", "MELHORIAS", "アップグレード", "업그레이드"
			};
			if (TRANSLATE_UPGRADES [0].text !=  textUPGRADES [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_UPGRADES.Length; i++) {
					TRANSLATE_UPGRADES [i].text =  textUPGRADES [SaveManager.language];
				}
			}
		}

		///// RECHARGE /////
		if (BUTTON_RECHARGE) {
			// All ten entries differ, so every language change rewrites the targets.
			string[] textRECHARGE = {
				"RECHARGE", "ЗАРЯДКА", "WIEDERAUFLADEN", "再充能", "RECARGAR", "RECHARGER", "CARICA", "RECARREGAR", "リチャージ", "충전"
			};
			if (TRANSLATE_RECHARGE [0].text !=  textRECHARGE [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_RECHARGE.Length; i++) {
					TRANSLATE_RECHARGE [i].text =  textRECHARGE [SaveManager.language];
				}
			}
		}

		///// POWER /////
		if (BUTTON_POWER) {
			// Spanish and Portuguese (4 and 7) share an entry, so a switch between them writes
			// nothing.
			string[] textPOWER = {
				"POWER", "СИЛА", "ENERGIE", "威力", "PODER", "PUISSANCE", "POTENZA ESPLOSIVA", "PODER", "パワー", "파워"
			};
			if (TRANSLATE_POWER [0].text !=  textPOWER [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_POWER.Length; i++) {
					TRANSLATE_POWER [i].text =  textPOWER [SaveManager.language];
				}
			}
		}

		///// RELOAD /////
		if (BUTTON_RELOAD) {
			// Spanish and Portuguese (4 and 7) share an entry, so a switch between them writes
			// nothing.
			string[] textRELOAD = {
				"RELOAD", "ПЕРЕЗАРЯДКА", "NACHLADEN", "装弹", "RECARGA", "RECHARGEMENT", "RICARICA", "RECARGA", "リロード", "장전"
			};
			if (TRANSLATE_RELOAD [0].text !=  textRELOAD [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_RELOAD.Length; i++) {
					TRANSLATE_RELOAD [i].text =  textRELOAD [SaveManager.language];
				}
			}
		}

		///// SPEED /////
		if (BUTTON_SPEED) {
			// All ten entries differ. The German entry happens to equal the Italian word for time,
			// but it is still a distinct entry at index 2.
			string[] textSPEED = {
				"SPEED", "СКОРОСТЬ", "TEMPO", "速度", "VELOCIDAD", "VITESSE", "VELOCITÀ", "VELOCIDADE", "スピード", "속도"
			};
			if (TRANSLATE_SPEED [0].text !=  textSPEED [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_SPEED.Length; i++) {
					TRANSLATE_SPEED [i].text =  textSPEED [SaveManager.language];
				}
			}
		}

		///// REBUILD /////
		if (BUTTON_REBUILD) {
			// All ten entries differ, so every language change rewrites the targets.
			string[] textREBUILD = {
				"REBUILD", "ОТСТРАИВАНИЕ", "WIEDERAUFBAU", "重建", "RECONSTRUIR", "RECONSTRUCTION", "RIPARAZIONE", "RECONSTRUÇÃO", "リビルド", "재건"
			};
			if (TRANSLATE_REBUILD [0].text !=  textREBUILD [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_REBUILD.Length; i++) {
					TRANSLATE_REBUILD [i].text =  textREBUILD [SaveManager.language];
				}
			}
		}

		///// MAX /////
		if (BUTTON_MAX) {
			// English, German and Japanese (0, 2, 8) share one entry, so going from 0 to 8 writes
			// nothing. The Spanish and French entries differ by punctuation and do trigger a
			// rewrite.
			string[] textMAX = {
				"MAX", "МАКСИМУМ", "MAX", "最大", "MÁX.", "MAX.", "LIVELLO MASSIMO", "MÁX", "MAX", "최대"
			};
			if (TRANSLATE_MAX [0].text !=  textMAX [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_MAX.Length; i++) {
					TRANSLATE_MAX [i].text =  textMAX [SaveManager.language];
				}
			}
		}

		///// THEEND /////
		if (BUTTON_THEEND) {
			// Spanish and French (4 and 5) share an entry, so a switch between them writes
			// nothing.
			string[] textTHEEND = {
				"THE END", "КОНЕЦ", "ENDE", "结束", "FIN", "FIN", "FINE", "FIM", "敗北", "게임 오버"
			};
			if (TRANSLATE_THEEND [0].text !=  textTHEEND [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_THEEND.Length; i++) {
					TRANSLATE_THEEND [i].text =  textTHEEND [SaveManager.language];
				}
			}
		}

		///// POINTSTOSPEND /////
		if (BUTTON_POINTSTOSPEND) {
			// All ten entries differ, so every language change rewrites the targets.
			string[] textPOINTSTOSPEND = {
				"POINTS TO SPEND", "ИМЕЕТСЯ ОЧКОВ", "PUNKTE ZUM AUSGEBEN", "可花费分数", "PUNTOS POR GASTAR", "POINTS À DÉPENSER", "PUNTI UTILIZZABILI", "PONTOS PARA GASTAR", "使用可能なポイント", "사용 가능한 포인트"
			};
			if (TRANSLATE_POINTSTOSPEND [0].text !=  textPOINTSTOSPEND [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_POINTSTOSPEND.Length; i++) {
					TRANSLATE_POINTSTOSPEND [i].text =  textPOINTSTOSPEND [SaveManager.language];
				}
			}
		}

		///// RESTOREPURCHASE /////
		if (BUTTON_RESTOREPURCHASE) {
			// All ten entries differ. This is the last block, so it runs after every other kind in
			// the same frame.
			string[] textRESTOREPURCHASE = {
				"RESTORE PURCHASE", "ВОССТАНОВИТЬ ПОКУПКУ", "KÄUFE WIEDERHERSTELLEN", "恢复购买", "RESTAURAR LA COMPRA", "RESTAURER ACHAT", "RIPRISTINA ACQUISTO", "RESTAURAR COMPRA", "購入を復元", "구입 항목 복원"
			};
			if (TRANSLATE_RESTOREPURCHASE [0].text !=  textRESTOREPURCHASE [SaveManager.language]) {
				for (int i = 0; i < TRANSLATE_RESTOREPURCHASE.Length; i++) {
					TRANSLATE_RESTOREPURCHASE [i].text =  textRESTOREPURCHASE [SaveManager.language];
				}
			}
		}

	}
}
