/*
 * Drives the menu scene's pages: main menu, level selection, bike selection, gems, store and
 * settings. Each page is a GameObject opened and closed through its MenuPopupAnimationEffect
 * coroutines. UI buttons call OnButtonClick with a name, and it switches on the shared static
 * StaticVariables_m.mMenuState to pick a close/show pair, a bike-selection action or a call into
 * ExternalInterfaceHandler. Purchases and rewarded videos answer through InAppCallBack, which
 * writes unlock values to PlayerPrefs and then reruns CheckForUnlockStatus to hide unlock buttons
 * that no longer apply. Coins, sound and unlock progress are all kept in PlayerPrefs under keys
 * held by StaticVariables_m.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

using UnityEngine.UI;



/// <summary>
/// Menu scene controller. Button presses are routed by the current StaticVariables_m.mMenuState, so
/// one button name can act differently on each page.
/// </summary>
public class MenuUI_canvas: MonoBehaviour

{

	/// <summary>
	/// Set in Awake, so other scripts can reach the menu from their Start onward; a second instance
	/// would overwrite it.
	/// </summary>
	public static MenuUI_canvas Instance;



	//--------------------------------------Mainmenu----------------------------

	[Header("Mainmenu")]

	public GameObject Enviorionmnet;

	public GameObject _goMainmenu;



	//--------------------------------------LevelSelection-----------------------------

	[Header("LevelSelection")]

	public GameObject _GoLevelSelction;



	//-------------------------------------BikeSelection--------------------------------

	[Header("BikeSelection")]

	public GameObject _goBikeSelection;

	/// <summary>
	/// Toggled along with the bike page: shown in ShowBikeSelection, but hidden at once in
	/// CloseBikeSelection rather than through the exit animation.
	/// </summary>
	public GameObject _goBIkes;

	//----------------------------------Gems page------------------------

	[Header("GemsPage")]

	public GameObject _goGemsPage;





	//----------------------------------StorePage------------------------

	[Header("Store Page")]

	public GameObject _goStorePage;



	//----------------------------------SettingsPage------------------------

	[Header("Settings Page")]

	public GameObject _goSettings;

	public Text mtSoundText;



	/// <summary>
	/// One coin label per page; each Show method passes only its own page's label to SetGemsCount,
	/// while Updatetexts writes all five directly.
	/// </summary>
	public Text mtMenuGemsCount;

	public Text mtLevelSeleGemsCount;

	public Text mtBikeSelGEmCount;

	public Text mtGemsPageGemsCount;

	public Text mtStorePageGemsCount;



	//----------------More Button---------------

	[Header("More Button")]

	public int MoreGamesNo;

	public Text MoreGamesText;

	/// <summary>
	/// Shows how many rewarded videos remain before the selected bike unlocks; written by
	/// SetVideoButtonVisibilityAndCount.
	/// </summary>
	public Text txt_VideoAdsCount;



	/// <summary>
	/// Unlock buttons that CheckForUnlockStatus hides once the matching content is fully unlocked;
	/// the store and the level and bike pages each hold their own copy.
	/// </summary>
	public GameObject btn_StoreUnlockBike;

	public GameObject btn_StoreUnlockLevels;

	public GameObject btn_StoreUnlockNoAds;

	public GameObject btn_StoreUnlockAll;



	public GameObject btn_LsUnlockLevels;

	public GameObject btn_BSUnlockBikes;

	/// <summary>
	/// Flipped by SignInSuccess and SignOutSuccess so it names the action the button will perform
	/// next.
	/// </summary>
	public Text SignInTxt;

	void Awake()

	{

		Instance = this;



		// Instance is assigned before the PlayerPrefs defaults, and both are done in Awake, so
		// they are ready before any Start in the scene runs.
		Initialisation();



	}



	void delay()

	{

		// Runs through Invoke two seconds after Start on the first menu visit; Start does not call
		// ShowMenuScreen in that branch.
		MenuSceneCamera.instance.IntroductionCamera();

	}



	

	void Start()

	{

		// Reset to zero on every menu load, so a value left from an earlier scene is not reused.
		StaticVariables_m._mvResumepos = Vector3.zero;



		// After a level win the menu is skipped. The player goes to level selection, or to bike
		// selection when mPreviousgameState is None.
		if (StaticVariables_m.mGameState != eGamestate.LevelWin)

		{

			// mbIntro is static and is set true by ShowMenuScreen, so the intro camera plays only
			// until the menu first appears in this run of the app.
			if (!StaticVariables_m.mbIntro)

			{

				Invoke("delay", 2f);

			}

			else

			{

				// On later visits the intro is skipped: the camera snaps to its fixed position and
				// the menu opens at once.
				MenuSceneCamera.instance.Fixedpos();

				Invoke("newUIEnable", 1.25f);

				ShowMenuScreen();

			}

		}

		else

		{

			// The menu page is closed before the target page opens, so its environment is hidden
			// as well.
			CloseMenuScreen();

			Invoke("newUIEnable", 1.25f);

			if (StaticVariables_m.mPreviousgameState != eGamestate.None)

			{

				ShowLevelSelection();

			}

			else

			{

				ShowBikeSelection();

			}

		}

		// Runs on every Start so the unlock buttons reflect PlayerPrefs values written during
		// gameplay or in an earlier session.
		CheckForUnlockStatus();

		if(ExternalInterfaceHandler.Instance)

		{

			ExternalInterfaceHandler.Instance.OnAdsRelatedCalls(eADS_STATE.Menu);

		}



	}



	void Initialisation()

	{

		// Defaults on first launch are sound on (1) and 100 coins; an existing value is written
		// back unchanged.
		if (!PlayerPrefs.HasKey(StaticVariables_m.SoundStatus))

		{

			PlayerPrefs.SetInt(StaticVariables_m.SoundStatus, 1);

		}

		else

		{

			PlayerPrefs.SetInt(StaticVariables_m.SoundStatus, PlayerPrefs.GetInt(StaticVariables_m.SoundStatus));

		}



		if (!PlayerPrefs.HasKey(StaticVariables_m.strCoinCount))

		{

			PlayerPrefs.SetInt(StaticVariables_m.strCoinCount, 100);

		}

		else

		{

			PlayerPrefs.SetInt(StaticVariables_m.strCoinCount, PlayerPrefs.GetInt(StaticVariables_m.strCoinCount));

		}

	}



	public void OnButtonClick(string ButtonName)

	{

		// Lower-casing lets button names match regardless of case, so "Play" and "PLAY" both reach
		// the "play" branch. The click sound plays before dispatch, so it also plays for names
		// that no branch matches.
		ButtonName = ButtonName.ToLower();

		SoundManager.Instance.ButtonSound();

		// One name can mean different things per page: "play" opens level selection from the menu,
		// opens bike selection from level selection, and loads gameplay from bike selection.
		switch (StaticVariables_m.mMenuState)

		{

			case eMenuState.MenuPage:

				if (ButtonName == "play")

				{

					CheckForUnlockStatus();

					CloseMenuScreen();

					ShowLevelSelection();

				}



				else if (ButtonName == "gems")

				{

					CloseMenuScreen();

					ShowGemsPage();

				}



				else if (ButtonName == "store")

				{

					CloseMenuScreen();

					ShowStorePage();

				}

				else if (ButtonName == "settings")

				{

					CloseMenuScreen();

					ShowSettingsPage();

				}



				else if (ButtonName == "unlockbike") { }

				else if (ButtonName == "watchad")

				{

					if (ExternalInterfaceHandler.Instance)

					{

						ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinVideoAds, null);

					}

				}



				else if (ButtonName == "achivement")

				{

					ExternalInterfaceHandler.Instance.OnPGSRelatedCalls(eBUTTON_CALL_STATE.ShowAchievement, 0);

				}

				else if (ButtonName == "leaderboard")

				{

					ExternalInterfaceHandler.Instance.OnPGSRelatedCalls(eBUTTON_CALL_STATE.ShowLeaderboard, 0);

				}

				else if (ButtonName == "signin")

				{

					ExternalInterfaceHandler.Instance.OnPGSRelatedCalls(eBUTTON_CALL_STATE.SignIn, 0);

				}

				else if (ButtonName == "more")

				{

					if (ExternalInterfaceHandler.Instance)

					{

						ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames, null);

					}

				}

				break;



			case eMenuState.LevelSelection:

				// "play" is tested before the numeric check, so this path keeps the current
				// StaticVariables_m.CurrentLevel.
				if (ButtonName == "play")

				{

					CheckForUnlockStatus();

					CloseLevelSelection();

					ShowBikeSelection();

				}

				else if (int.TryParse(ButtonName, out int level) && level <= PlayerPrefs.GetInt(StaticVariables_m.strUnlockedLevelsNo) + 1)

				{

					// A level's button picks it while it is unlocked: won levels + 1.
					StaticVariables_m.CurrentLevel = level;

					// Example: with strUnlockedLevelsNo at 2, button "3" passes (3 <= 3) and opens
					// bike selection. Button "4" fails and matches no later branch, so only the
					// click sound plays.
					CloseLevelSelection();

					ShowBikeSelection();

				}

				else if (ButtonName == "gems")

				{

					CloseLevelSelection();

					ShowGemsPage();

				}

				else if (ButtonName == "back")

				{

					CloseLevelSelection();

					ShowMenuScreen();

				}

				else if (ButtonName == "unlocklevels")

				{

					if (ExternalInterfaceHandler.Instance)

					{

						// InAppCallBack receives the result from the external handler; the unlock
						// buttons are hidden there, not here.
						ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.UnlockAllLevels, InAppCallBack);

					}

				}

				else if (ButtonName == "more")

				{

					if (ExternalInterfaceHandler.Instance)

					{

						ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames, null);

					}

				}

				else if (ButtonName == "watchad")

				{

					if (ExternalInterfaceHandler.Instance)

					{

						ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinVideoAds, null);

					}



					SetGemsCount(PlayerPrefs.GetInt(StaticVariables_m.strCoinCount), (mtLevelSeleGemsCount));

				}

				break;



			case eMenuState.BikeSelection:

				if (ButtonName == "play")

				{

					// The target scene name is stored in a static field before LoadScene, because
					// static values outlive the scene change that destroys this object.
					StaticVariables_m._sSceneToLoad = "GamePlay_m";

                    SceneManager.LoadScene("LoadingScene");

				}



				else if (ButtonName == "next")

				{

					BikeSelection_m.Instance.NextButton();

				}

				else if (ButtonName == "previous")

				{

					BikeSelection_m.Instance.PreviuosButton();

				}

				else if (ButtonName == "gems")

				{

					CloseBikeSelection();

					ShowGemsPage();

				}

				else if (ButtonName == "back")

				{

					CloseBikeSelection();

					ShowLevelSelection();

				}

				else if (ButtonName == "unlockwithad")

				{

					if (ExternalInterfaceHandler.Instance)

					{

						// The reply carries CharacterUnlockVideoAds, and InAppCallBack counts it
						// per bike through OnBikeUnlockVideoSuccess.
						ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CharacterUnlockVideoAds, InAppCallBack);

					}

				}

				else if (ButtonName == "watchad")

				{

					if (ExternalInterfaceHandler.Instance)

					{

						ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinVideoAds, null);

					}

				}

				else if (ButtonName == "unlockbike")

				{

					if (ExternalInterfaceHandler.Instance)

					{

						ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.UnlockAllCharacter, InAppCallBack);

					}

				}

				else if (ButtonName == "more")

				{

					if (ExternalInterfaceHandler.Instance)

					{

						ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames, null);

					}

				}

				else if (ButtonName == "buy")

				{

					BikeSelection_m.Instance.BikePurchase();



				}



				break;



			case eMenuState.GemsPage:

				if (ButtonName == "home")

				{

					// CloseGemsPage itself reopens the page recorded in mPreviousState, so no Show
					// call follows here.
					CloseGemsPage();

				}



				else if (ButtonName == "10000")

				{

					if (ExternalInterfaceHandler.Instance)

					{

						ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinPack1, null);

					}

				}

				else if (ButtonName == "40000")

				{

					if (ExternalInterfaceHandler.Instance)

					{

						ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinPack2, null);

					}

				}

				else if (ButtonName == "60000")

				{

					if (ExternalInterfaceHandler.Instance)

					{

						ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinPack3, null);

					}

				}



				else if (ButtonName == "more")

				{

					if (ExternalInterfaceHandler.Instance)

					{

						ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames, null);

					}

				}



				break;



			case eMenuState.Storepage:

				if (ButtonName == "home")

				{

					CloseStorePage();

					ShowMenuScreen();

				}

				else if (ButtonName == "unlockbike")

				{

					if (ExternalInterfaceHandler.Instance)

					{

						ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.UnlockAllCharacter, InAppCallBack);

					}

				}

				else if (ButtonName == "unlocklevel")

				{

					if (ExternalInterfaceHandler.Instance)

					{

						ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.UnlockAllLevels, InAppCallBack);

					}

				}

				else if (ButtonName == "unlockall")

				{

					if (ExternalInterfaceHandler.Instance)

					{

						ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.UnlockAllLevels_Character, InAppCallBack);

					}

				}

				else if (ButtonName == "gems")

				{

					CloseStorePage();

					ShowGemsPage();

				}

				else if (ButtonName == "more")

				{

					if (ExternalInterfaceHandler.Instance)

					{

						ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames, null);

					}

				}



				break;



			case eMenuState.Settings:

				// "home" is a separate if rather than else-if, so the later checks still run
				// afterwards; none of them match "home", so only the close and show happen.
				if (ButtonName == "home")

				{

					CloseSettingsPage();

					ShowMenuScreen();

				}

				if (ButtonName == "sound")

				{

					// SoundSettings flips the stored value and rewrites this label.
					SoundSettings(mtSoundText);

				}

				else if (ButtonName == "unlockbike") { }



				if (ButtonName == "promocode")

				{

					if (ExternalInterfaceHandler.Instance)

					{

						ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.PromoCode, null);

					}

				}

				else if (ButtonName == "more")

				{

					if (ExternalInterfaceHandler.Instance)

					{

						ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames, null);

					}

				}

				else if (ButtonName == "gems")

				{

					CloseSettingsPage();

					ShowGemsPage();

				}

				break;

		}

	}



	public void ShowMenuScreen()

	{

		Enviorionmnet.SetActive(true);

		_goMainmenu.SetActive(true);



		// Each page object must carry MenuPopupAnimationEffect; otherwise GetComponent returns
		// null and this call throws. The coroutine runs on this component, not on the page object.
		StartCoroutine(_goMainmenu.GetComponent<MenuPopupAnimationEffect>().OnEntryAnimation(eMenuState.MenuPage));



		SetGemsCount(PlayerPrefs.GetInt(StaticVariables_m.strCoinCount), mtMenuGemsCount);

		// Marks the intro as seen; later Start calls read this flag to skip the intro camera.
		StaticVariables_m.mbIntro = true;

		// ShowGPlus is sent only while the main menu is up, and CloseMenuScreen sends HideGPlus.
		ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.ShowGPlus, null);

	}

	void CloseMenuScreen()

	{

		// The environment is hidden at once, but _goMainmenu is not deactivated here; only its
		// exit animation is started.
		Enviorionmnet.SetActive(false);



		StartCoroutine(_goMainmenu.GetComponent<MenuPopupAnimationEffect>().OnExitAnimation());

		ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.HideGPlus, null);

	}



	void ShowLevelSelection()

	{

		_GoLevelSelction.SetActive(true);



		StartCoroutine(_GoLevelSelction.GetComponent<MenuPopupAnimationEffect>().OnEntryAnimation(eMenuState.LevelSelection));



		SetGemsCount(PlayerPrefs.GetInt(StaticVariables_m.strCoinCount), mtLevelSeleGemsCount);

	}

	void CloseLevelSelection()

	{

		StartCoroutine(_GoLevelSelction.GetComponent<MenuPopupAnimationEffect>().OnExitAnimation());

	}



	public void ShowBikeSelection()

	{

		_goBikeSelection.SetActive(true);

		_goBIkes.SetActive(true);

		StartCoroutine(_goBikeSelection.GetComponent<MenuPopupAnimationEffect>().OnEntryAnimation(eMenuState.BikeSelection));



		SetGemsCount(PlayerPrefs.GetInt(StaticVariables_m.strCoinCount), mtBikeSelGEmCount);

	}

	public void CloseBikeSelection()

	{

		_goBIkes.SetActive(false);

		StartCoroutine(_goBikeSelection.GetComponent<MenuPopupAnimationEffect>().OnExitAnimation());

	}



	public void ShowGemsPage()

	{

		_goGemsPage.SetActive(true);



		StartCoroutine(_goGemsPage.GetComponent<MenuPopupAnimationEffect>().OnEntryAnimation(eMenuState.GemsPage));



		SetGemsCount(PlayerPrefs.GetInt(StaticVariables_m.strCoinCount), mtGemsPageGemsCount);

	}

	public void CloseGemsPage()

	{

		StartCoroutine(_goGemsPage.GetComponent<MenuPopupAnimationEffect>().OnExitAnimation());

		// Returns to whichever page mPreviousState names. If that state is outside these five, no
		// page opens after the gems page closes.
		if (StaticVariables_m.mPreviousState == eMenuState.BikeSelection)

		{

			ShowBikeSelection();

		}

		else if (StaticVariables_m.mPreviousState == eMenuState.MenuPage)

		{

			ShowMenuScreen();

		}

		else if (StaticVariables_m.mPreviousState == eMenuState.LevelSelection)

		{

			ShowLevelSelection();

		}

		else if (StaticVariables_m.mPreviousState == eMenuState.Settings)

		{

			ShowSettingsPage();

		}

		else if (StaticVariables_m.mPreviousState == eMenuState.Storepage)

		{

			ShowStorePage();

		}

	}



	void ShowStorePage()

	{

		_goStorePage.SetActive(true);



		StartCoroutine(_goStorePage.GetComponent<MenuPopupAnimationEffect>().OnEntryAnimation(eMenuState.Storepage));



		SetGemsCount(PlayerPrefs.GetInt(StaticVariables_m.strCoinCount), mtStorePageGemsCount);



	}

	void CloseStorePage()

	{

		StartCoroutine(_goStorePage.GetComponent<MenuPopupAnimationEffect>().OnExitAnimation());

	}



	void ShowSettingsPage()

	{

		_goSettings.SetActive(true);

		StartCoroutine(_goSettings.GetComponent<MenuPopupAnimationEffect>().OnEntryAnimation(eMenuState.Settings));

	}

	void CloseSettingsPage()

	{

		StartCoroutine(_goSettings.GetComponent<MenuPopupAnimationEffect>().OnExitAnimation());

	}



	public void SoundSettings(Text mytext)

	{



		int MySoundValue = PlayerPrefs.GetInt(StaticVariables_m.SoundStatus);



		// Toggles 1 to 0 or 0 to 1, and the label names the new state, so "Sound Off" appears
		// after sound is turned off. Any other stored value changes neither the label nor the
		// value, yet SoundSetting still runs.
		if (MySoundValue == 1)

		{

			mytext.text = "Sound Off";

			PlayerPrefs.SetInt(StaticVariables_m.SoundStatus, 0);

		}

		else if (MySoundValue == 0)

		{

			mytext.text = "Sound On";

			PlayerPrefs.SetInt(StaticVariables_m.SoundStatus, 1);

		}



		// AudioListenerCheck applies the stored value, so the PlayerPrefs write must come before
		// this call.
		AudioListenerCheck.Instance.SoundSetting();

	}



	public void SetGemsCount(int CoinCount, Text MycointText)

	{

	}





	public void MoreButtonPressed()

	{

		print(" more button pressed");

	}





	void UnlockAllLevels()

	{

		print("Unlocked All Levels");



		// Setting the count to TotalLevels lets every level pass the level <= count + 1 check in
		// OnButtonClick and satisfies the equality tested in CheckForUnlockStatus.
		PlayerPrefs.SetInt(StaticVariables_m.strUnlockedLevelsNo, StaticVariables_m.TotalLevels);

	}



	void UnlockAllBikes()

	{

		print("Unlocked All bikes");



		// This is the same literal that CheckForUnlockStatus compares against to treat the bikes
		// as unlocked.
		PlayerPrefs.SetString(StaticVariables_m.UnlockedBikeDetails, "1111");

	}



	public void WatchAd(int Myno)

	{

		// Adds Myno coins to the stored total. No label is refreshed here; Updatetexts does that.
		PlayerPrefs.SetInt(StaticVariables_m.strCoinCount, (PlayerPrefs.GetInt(StaticVariables_m.strCoinCount) + Myno));

	}



	public void Updatetexts()

	{

		// Every label reads the same stored count, so all pages agree after a purchase or reward.
		mtMenuGemsCount.text = string.Empty + PlayerPrefs.GetInt(StaticVariables_m.strCoinCount);

		mtLevelSeleGemsCount.text = string.Empty + PlayerPrefs.GetInt(StaticVariables_m.strCoinCount);

		mtBikeSelGEmCount.text = string.Empty + PlayerPrefs.GetInt(StaticVariables_m.strCoinCount);

		mtGemsPageGemsCount.text = string.Empty + PlayerPrefs.GetInt(StaticVariables_m.strCoinCount);

		mtStorePageGemsCount.text = string.Empty + PlayerPrefs.GetInt(StaticVariables_m.strCoinCount);

	}



	/// <summary>
	/// Receives the result of an external purchase or rewarded video as the call state that was
	/// requested. RemoveAds only logs, and states with no case go straight to the status check.
	/// </summary>
	public void InAppCallBack(eBUTTON_CALL_STATE _inputType)

	{

		//----------------------------INAPP CALLBACKS----------------------



		switch (_inputType)

		{

			case eBUTTON_CALL_STATE.RemoveAds:

				{

					Debug.Log("NO ADS");

					break;

				}

			case eBUTTON_CALL_STATE.UnlockAllLevels:

				{

					Debug.Log("UnlockAllLevels");

					UnlockAllLevels();

					break;

				}

			case eBUTTON_CALL_STATE.UnlockAllCharacter:

				{

					Debug.Log("UnlockAllVehicles");



					UnlockAllBikes();

					break;

				}

			case eBUTTON_CALL_STATE.UnlockAllLevels_Character:

				{

					Debug.Log("UnlockEverything");

					UnlockAllBikes();

					UnlockAllLevels();

					break;

				}

            case eBUTTON_CALL_STATE.CharacterUnlockVideoAds:

               OnBikeUnlockVideoSuccess();

                break;

        }



		// Runs for every state, so unlock buttons disappear right after a purchase without
		// reopening the page.
		CheckForUnlockStatus();

	}

    /// <summary>
    /// Counts one finished video for the selected bike under a per-bike PlayerPrefs key, so
    /// progress persists across sessions.
    /// </summary>
    public void OnBikeUnlockVideoSuccess()

    {

        //while watching the video ad for bike

        int _count = PlayerPrefs.GetInt("VideoGun_Zombie_" + StaticVariables_m.SelectedBike);

        _count += 1;

        PlayerPrefs.SetInt("VideoGun_Zombie_" + StaticVariables_m.SelectedBike, _count);

        // Example: bike 2 needs 5 videos. The fourth video gives 4 < 5 and the label shows 1
        // remaining; the fifth reaches 5 and passes control to BikeSelection_m to unlock.
        if (_count >= getVideoToSeeBasedOnSelectedBike())

        {

            BikeSelection_m.Instance.VideoAdBikepurchaseStatus();



        }

        else //if videos watched are not sufficient

        {

            SetVideoButtonVisibilityAndCount();

        }

    }



    /// <summary>
    /// Videos needed per bike: bike 1 needs 3, bike 2 needs 5 and bike 3 needs 7. Any other index
    /// returns 0, which the first video already meets.
    /// </summary>
    int getVideoToSeeBasedOnSelectedBike()

    {

        int _iValue = 0;



        switch (StaticVariables_m.SelectedBike)

        {

          

            case 1:

                _iValue = 3;

                break;



            case 2:

                _iValue = 5;

                break;



            case 3:

                _iValue = 7;

                break;

        }

        return _iValue;

    }



    /// <summary>
    /// Reads the saved count, so when called after the increment in OnBikeUnlockVideoSuccess it
    /// already includes the latest video.
    /// </summary>
    public void SetVideoButtonVisibilityAndCount()

    {

        int _count = PlayerPrefs.GetInt("VideoGun_Zombie_" + StaticVariables_m.SelectedBike);

        int _remaining = getVideoToSeeBasedOnSelectedBike();

        // Example: bike 3 with 2 videos watched shows 7 - 2 = 5.
        _remaining -= _count;

        txt_VideoAdsCount.text = string.Empty + _remaining;

    }



    /// <summary>
    /// This method only hides buttons and never shows them, so once hidden they stay hidden for the
    /// life of this scene.
    /// </summary>
    public void CheckForUnlockStatus()

    {

        bool levelsUnlocked = false;

        bool bikesUnlocked = false;



        // The test is exact equality, so a stored count above TotalLevels leaves the level unlock
        // buttons shown.
        if (PlayerPrefs.GetInt(StaticVariables_m.strUnlockedLevelsNo) == StaticVariables_m.TotalLevels)

        {

            levelsUnlocked = true;

        }



        if (PlayerPrefs.GetString(StaticVariables_m.UnlockedBikeDetails) == "1111")

        {

            bikesUnlocked = true;

        }



        if (levelsUnlocked)

        {

            btn_StoreUnlockLevels.SetActive(false);

            btn_LsUnlockLevels.SetActive(false);

        }

        if (bikesUnlocked)

        {

            btn_StoreUnlockBike.SetActive(false);

            btn_BSUnlockBikes.SetActive(false);

        }



        // The store's unlock-all button is hidden only when both levels and bikes are unlocked.
        if (levelsUnlocked && bikesUnlocked)

        {

            btn_StoreUnlockBike.SetActive(false);

            btn_StoreUnlockLevels.SetActive(false);

            btn_StoreUnlockAll.SetActive(false);

        }

    }


    public void SignInSuccess()
    {
        SignInTxt.text = "Sign Out";
    }
    public void SignOutSuccess()
    {
        SignInTxt.text = "Sign In";
    }
}
