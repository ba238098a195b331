/*
 * Runs the in-game UI of the gameplay scene. A single handler, OnClickButton, routes each named
 * button press by the shared game state in StaticVariables_m. Show and close pairs activate each
 * panel and start its PopUpAnimationEffects entry or exit coroutine. Most scene changes store the
 * target name in StaticVariables_m._sSceneToLoad and then load "LoadingScene". Ad results come
 * back through VideoWatchComplete, which either multiplies the win reward or reloads play from a
 * resume. UpdateCoinCount, at the end, mirrors the stored coin count into a Text by polling
 * PlayerPrefs.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UI_Manager_m : MonoBehaviour
{
	#region Public_Variables
	/// <summary>
	/// Set in Start rather than Awake. Because a static survives scene loads, another script
	/// reading it before this Start runs may get null or the instance from an earlier load.
	/// </summary>
	public static UI_Manager_m Instance;

	[Header("Level Win")]
	public GameObject _goLevelWin;
	[Header("Level Failed")]
	public GameObject _goLevelFailed;
	/// <summary>
	/// Failure panel that offers a resume through a video ad; ShowLevelFailed opens it instead of
	/// the plain failed panel when a resume position is stored.
	/// </summary>
	public GameObject _goLevelFailedAdd;
	[Header("GamePaused")]
	public GameObject _goGamePaused;
	public Text MySoundText;
	[Header("ingame UI")]
	public GameObject _goInGameUI;
	public GameObject _goAccelerator;
	public GameObject _goBrake;
	public GameObject _goPause;
	public GameObject _goGemsBtn;
	public GameObject _goTime;

	[Header("GemsPage")]
	public GameObject _goGemsPage;
	public Text _mtGemstext;

	public Text LevelWinText;
	public Text LevelFailedText;
	public Text mtext_permanentResume;
	public Text mtext_permanentResumeAmount;
	#endregion Public_Variables
	#region Private_Variables
	/// <summary>
	/// Found by the object name "gameScenario" in Start; if no such object exists, the GetComponent
	/// call that follows throws.
	/// </summary>
	private GameObject ctrlHub;
	private controlHub outsideControls;
	#endregion

	#region Functions
	//BASIC METHODS
	void Start()
	{
		Instance = this;
		ctrlHub = GameObject.Find("gameScenario");
		outsideControls = ctrlHub.GetComponent<controlHub>();
		// Clears the brake, restart and reverse flags on the shared controlHub so the run does not
		// start with a request already set.
		outsideControls.rearBrakeOn = false;
		outsideControls.restartBike = false;
		outsideControls.fullRestartBike = false;
		outsideControls.reverse = false;
		ShowIngameUI ();
	}

	/// <summary>
	/// The lowercased name is matched per state, so one name can act differently; for example
	/// "home" goes through LoadingScene everywhere except LevelWin. Every press plays the click
	/// sound, even when no branch matches.
	/// </summary>
	public void OnClickButton(string ButtonName)
	{
		ButtonName = ButtonName.ToLower ();
		SoundManager.Instance.ButtonSound ();

		switch (StaticVariables_m.mGameState) {
		case eGamestate.Gameplay:
			if (ButtonName == "pause") {					
				GameManager_m.Instance.PauseGame();
				CloseIngameUI();
				ShowGamePaused();
			}
			break;
		case eGamestate.GamePaused:
			if (ButtonName == "restart") {
				StaticVariables_m.mPreviousgameState = StaticVariables_m.mGameState;
				RetryGame ();
			} else if (ButtonName == "resume") {				
				GameManager_m.Instance.ResumeGame();
				CloseGamePaused();
				ShowIngameUI();
			}
			else if (ButtonName == "home") {
				StaticVariables_m._sSceneToLoad = "MenuScene";
				SceneManager.LoadScene ("LoadingScene");				
			}
			else if (ButtonName == "sound") {
				SoundSettings (MySoundText);
			}
			else if (ButtonName == "more") {
				if (ExternalInterfaceHandler.Instance) {
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.MoreGames);
				}
			}
			break;
		case eGamestate.LevelWin:
			if (ButtonName == "restart") {
				StaticVariables_m.mPreviousgameState = StaticVariables_m.mGameState;
				RetryGame ();
			} else if (ButtonName == "home") {
				// Unlike the other "home" branches, this sets MenuItems and loads MenuScene
				// directly, skipping the loading scene.
				StaticVariables_m.mGameState = eGamestate.MenuItems;
				SceneManager.LoadScene ("MenuScene");
			}
			else if (ButtonName == "next") {
				StaticVariables_m.mPreviousgameState = StaticVariables_m.mGameState;
				StaticVariables_m._sSceneToLoad = "MenuScene";
				SceneManager.LoadScene ("LoadingScene");				
			} else if (ButtonName == "gems") {
			} else if (ButtonName == "watchad") {
				// Video With CoinToGems
				if (ExternalInterfaceHandler.Instance) {
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.CoinVideoAds);
				}

			} else if (ButtonName == "dublegems") {
				//DOUBLE THE GEMS VIDEO
				if (ExternalInterfaceHandler.Instance) {
					// Passes VideoWatchComplete as the callback; a RewardVideoAds result makes it
					// call LevelWin_m.MutipleAd.
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.RewardVideoAds, VideoWatchComplete);
				}

			} else if (ButtonName == "more") {
				if (ExternalInterfaceHandler.Instance) {
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.MoreGames);
				}
			} else if (ButtonName == "share") {
				if (ExternalInterfaceHandler.Instance) {
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.FBShare);
				}
			} else if (ButtonName == "like") {
				if (ExternalInterfaceHandler.Instance) {
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.FBLike);
				}
			}
			break;
		case eGamestate.AddLevelFailed:
			if (ButtonName == "close") {
				CloseAddLevelFailed ();
				ShowLevelFailed ();
			} else if (ButtonName == "addbutton") {
				// Stuff about video
				if (ExternalInterfaceHandler.Instance) {
					// On a ResumeVideoAds result, VideoWatchComplete closes this panel and reloads
					// the gameplay scene.
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.ResumeVideoAds, VideoWatchComplete);
				}
			} else if (ButtonName == "permanentresume") {
			}
			break;
		case eGamestate.LevelFailed:
			if (ButtonName == "restart") {
				StaticVariables_m.mPreviousgameState = StaticVariables_m.mGameState;
				RetryGame ();
			} else if (ButtonName == "home") {
				StaticVariables_m._sSceneToLoad = "MenuScene";
				SceneManager.LoadScene ("LoadingScene");				
			}
			else if (ButtonName == "gems") {
				
			}
			else if (ButtonName == "unlockbike") {
				UnlockAllBikes();
			}
			else if (ButtonName == "watchad") {
				// Video With CoinToGems
				if (ExternalInterfaceHandler.Instance) {
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.CoinVideoAds);
				}
			}
			else if (ButtonName == "more") {
				if (ExternalInterfaceHandler.Instance) {
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.MoreGames);
				}
			}
			break;
		case eGamestate.Gems:
			if (ButtonName == "close") {
				CloseGemsPage ();
			} else if (ButtonName == "10000") {
				// The button name is the amount, so "40000" passes 40000 to GemsUpdation.
				GemsManager_m.Instance.GemsUpdation (10000);
			} else if (ButtonName == "40000") {
				GemsManager_m.Instance.GemsUpdation (40000);
			} else if (ButtonName == "60000") {
				GemsManager_m.Instance.GemsUpdation (60000);
			} else if (ButtonName == "more") {
				if (ExternalInterfaceHandler.Instance) {
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.MoreGames);
				}
			} else if (ButtonName == "unlockbike") {
				UnlockAllBikes();
			}
			break;
		default:
			break;
		}
	}			

	//LEVEL WIN
	public void ShowLevelWin()
	{
		SoundManager.Instance.LevelWin ();
		// The in-game UI runs its exit coroutine while the win panel starts its entry, so both
		// animate in the same frames.
		CloseIngameUI ();
		_goLevelWin.SetActive (true);
		StartCoroutine (_goLevelWin.GetComponent<PopUpAnimationEffects> ().OnEntryAnimation (eGamestate.LevelWin));
	}

	public void CloseLevelWin()
	{
		StartCoroutine (_goLevelWin.GetComponent<PopUpAnimationEffects> ().OnExitAnimation (0.3f));
	}

	//LEVEL FAILED
	public void ShowLevelFailed()
	{
		// Failing in play past a checkpoint offers the resume first.
		if (StaticVariables_m.mGameState == eGamestate.Gameplay && StaticVariables_m._mvResumepos != Vector3.zero) {
			// With state Gameplay and a resume position such as (5,0,12), the ad offer opens. A
			// zero position, or any other state (for example Gems when called from CloseGemsPage),
			// falls through to the plain failed panel.
			AddShowLevelFailed ();
			return;
		}
		SoundManager.Instance.LevelFail ();
		CloseIngameUI ();
		_goLevelFailed.SetActive (true);
		StartCoroutine (_goLevelFailed.GetComponent<PopUpAnimationEffects> ().OnEntryAnimation (eGamestate.LevelFailed));
	}

	public void CloseLevelFailed()
	{
		StartCoroutine (_goLevelFailed.GetComponent<PopUpAnimationEffects> ().OnExitAnimation (0.3f));
	}

	public void AddShowLevelFailed()
	{
		SoundManager.Instance.LevelFail ();
		CloseIngameUI ();
		_goLevelFailedAdd.SetActive (true);
		StartCoroutine (_goLevelFailedAdd.GetComponent<PopUpAnimationEffects> ().OnEntryAnimation (eGamestate.AddLevelFailed));
	}

	public void CloseAddLevelFailed()
	{
		// Passes 0f where the other exit calls pass 0.3f; the "close" branch opens the failed
		// panel right after this.
		StartCoroutine (_goLevelFailedAdd.GetComponent<PopUpAnimationEffects> ().OnExitAnimation (0f));
	}

	//GAMEPAUSED
	public void ShowGamePaused()
	{
		_goGamePaused.SetActive (true);
		StartCoroutine (_goGamePaused.GetComponent<PopUpAnimationEffects> ().OnEntryAnimation (eGamestate.GamePaused));
	}

	public void CloseGamePaused()
	{
		StartCoroutine (_goGamePaused.GetComponent<PopUpAnimationEffects> ().OnExitAnimation (0.3f));
	}

	//SOUND SETTING
	void SoundSettings(Text mytext)
	{
		print ("calling sound");
		// GetInt returns 0 for a missing key, so the first press with no stored value shows "Sound
		// On" and stores 1. A value other than 0 or 1 leaves the text and the stored value as they
		// are, but SoundSetting still runs.
		int SoundStatus = PlayerPrefs.GetInt (StaticVariables_m.SoundStatus);
		if (SoundStatus == 1) {
			mytext.text = "Sound Off";
			PlayerPrefs.SetInt (StaticVariables_m.SoundStatus, 0);
		} else if (SoundStatus == 0) {
			mytext.text = "Sound On";
			PlayerPrefs.SetInt (StaticVariables_m.SoundStatus, 1);
		}
		// Runs after the new value is stored, so the setting it applies includes this press.
		AudioListenerCheck.Instance.SoundSetting ();
	}

	public void ShowIngameUI()
	{		
		_goInGameUI.SetActive (true);
		StartCoroutine (_goInGameUI.GetComponent<PopUpAnimationEffects> ().OnEntryAnimation (eGamestate.Gameplay));
	}

	public void CloseIngameUI()
	{
		StartCoroutine (_goInGameUI.GetComponent<PopUpAnimationEffects> ().OnExitAnimation(0.3f));
	}

	void ShowGemsPage()
	{
		_goGemsPage.SetActive (true);
		StartCoroutine (_goGemsPage.GetComponent<PopUpAnimationEffects> ().OnEntryAnimation (eGamestate.Gems));
	}

	void CloseGemsPage()
	{
		// Returns to the result panel recorded in mPreviousgameState. Any previous state other
		// than LevelWin or LevelFailed leaves no panel shown after the gems page closes.
		StartCoroutine (_goGemsPage.GetComponent<PopUpAnimationEffects> ().OnExitAnimation (0.3f));
		if (StaticVariables_m.mPreviousgameState == eGamestate.LevelWin) 
		{
			print ("show level win");
			ShowLevelWin ();
		} 
		else if (StaticVariables_m.mPreviousgameState == eGamestate.LevelFailed) 
		{
			print ("show level failed");
			ShowLevelFailed ();
		}
	}

	public void RestartGame()
	{		
		// Reloads "GamePlay_m" through the loading scene; VideoWatchComplete calls this after a
		// paid resume.
		StaticVariables_m._sSceneToLoad = "GamePlay_m";
		SceneManager.LoadScene ("LoadingScene");		
	}

	public void RetryGame() 
	{
		// Overwrites the previous state that callers just stored, then sets LevelWin and sends the
		// player to MenuScene through the loading scene.
		StaticVariables_m.mPreviousgameState = eGamestate.None;
		StaticVariables_m.mGameState = eGamestate.LevelWin;
		StaticVariables_m._sSceneToLoad = "MenuScene";
		SceneManager.LoadScene ("LoadingScene");
		// Always prints None, because of the assignment at the top.
		print (StaticVariables_m.mPreviousgameState+" previous state");
	}

	/// <summary>
	/// Hides the same five objects that ActiveUIButton shows; keep the two lists the same.
	/// </summary>
	public void HideUIButtons()
	{
		_goAccelerator.SetActive (false);
		_goBrake.SetActive (false);
		_goPause.SetActive (false);
		_goGemsBtn.SetActive (false);
		_goTime.SetActive (false);
	}

	public void ActiveUIButton()
	{
		_goAccelerator.SetActive (true);
		_goBrake.SetActive (true);
		_goPause.SetActive (true);
		_goGemsBtn.SetActive (true);
		_goTime.SetActive (true);
	}

	void UnlockAllBikes()
	{
		print ("Unlocked All bikes");
		// Overwrites the stored string with "1111" whatever it held before.
		PlayerPrefs.SetString (StaticVariables_m.UnlockedBikeDetails, "1111");
	}

	public void IngameTextUpdate()
	{		
		// Both result texts show the same stored coin count with a leading space, for example "
		// 250".
		LevelWinText.text = " "+PlayerPrefs.GetInt (StaticVariables_m.strCoinCount);
		LevelFailedText.text = " "+PlayerPrefs.GetInt (StaticVariables_m.strCoinCount);
	}

	#endregion Functions

	/// <summary>
	/// Callback handed to ExternalInterfaceHandler. A resume result moves the current state into
	/// the previous state, sets None, closes the ad panel and reloads play. Any other type besides
	/// RewardVideoAds only reaches the text refresh at the end, which runs in every case.
	/// </summary>
	public void VideoWatchComplete( eBUTTON_CALL_STATE _inputType)
	{
		if (_inputType == eBUTTON_CALL_STATE.RewardVideoAds) {
			LevelWin_m.Instance.MutipleAd ();
		} else if (_inputType == eBUTTON_CALL_STATE.ResumeVideoAds) {
			print ("watching add || Paid for resume ");
			//I got A Life
			StaticVariables_m.mPreviousgameState = StaticVariables_m.mGameState;
			StaticVariables_m.mGameState = eGamestate.None;
			CloseAddLevelFailed ();
			RestartGame ();
		}
		IngameTextUpdate ();
	}

	public void ChangeResumeText()
	{
		// Only the exact string "true" counts; any other value, or a missing key, leaves both
		// texts unchanged.
		if (PlayerPrefs.GetString (StaticVariables_m.PermanentResume) == "true") {
			mtext_permanentResumeAmount.gameObject.SetActive (false);
			mtext_permanentResume.text = "Free Resume";
		} else {
		}
	}
}


/// <summary>
/// Shows the coin count stored in PlayerPrefs on the Text of the same object.
/// </summary>
public class UpdateCoinCount: MonoBehaviour
{	
	public Text _CoinText;
	private int currentCoinVal;

	void OnEnable()
	{
		// Replaces any Text set in the inspector with the one on this object, and runs on each
		// enable, so re-showing a panel refreshes the value at once.
		_CoinText = gameObject.GetComponent<Text> ();
		currentCoinVal = PlayerPrefs.GetInt (StaticVariables_m.strCoinCount);
		_CoinText.text = string.Empty+currentCoinVal;
	}

	void Update()
	{
		// Polls PlayerPrefs every frame and writes the text only when the stored count differs
		// from the cached one.
		if (currentCoinVal != PlayerPrefs.GetInt (StaticVariables_m.strCoinCount)) {
			currentCoinVal = PlayerPrefs.GetInt (StaticVariables_m.strCoinCount);
			_CoinText.text = string.Empty+currentCoinVal;
		}
	}	
}
