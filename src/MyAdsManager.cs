/*
 * Relays game and UI calls to the ad, Play Games, purchase, share and achievement singletons, and
 * keeps the coin balance in PlayerPrefs. Awake publishes this object through the static myScript
 * field and subscribes to the sign-in event; OnDestroy removes that subscription. The menu,
 * in-game, level-complete and level-fail ad hooks do nothing unless the app runs on Android.
 * Purchase results come back through InAppSucces, which turns a product index into an unlock call
 * or a coin grant. Rate and share prompts are scheduled with Invoke when the current level appears
 * in the level lists held by AdsManager.
 */
using UnityEngine;
using UnityEngine.UI;


public class MyAdsManager : MonoBehaviour
{
    /// <summary>
    /// Static handle to the most recently awakened instance, so other scripts can reach it without
    /// a scene lookup; each Awake overwrites it.
    /// </summary>
    public static MyAdsManager myScript;
    /// <summary>
    /// PlayerPrefs key read by Get_Coins; it stays null until Start assigns it, so Get_Coins should
    /// not be called before then.
    /// </summary>
    public static string TotalCoins;

    public static string _tempNeedAt = "0";
    public static bool _tempbool;

    void Awake()
    {
        myScript = this;
        // Sign-in results from Play Games are routed to AuthenticationResponse for as long as this
        // object lives.
        PlayGameServicesHandler.PlayGamesSignInEvent += new PlayGameServicesHandler.PlayGamesSiginIn(AuthenticationResponse);
    }
    void OnDestroy()
    {
        // A new delegate built from the same target and method compares equal to the one added in
        // Awake, so this removes that subscription.
        PlayGameServicesHandler.PlayGamesSignInEvent -= new PlayGameServicesHandler.PlayGamesSiginIn(AuthenticationResponse);
    }
    void Start()
    {
        TotalCoins = "TotalCashA";
    }
    public void Call_Authenticate()
    {
        PlayGameServicesHandler.Instance.PlayGamesButtonClick();
    }

    /// <summary>
    /// Converts the sign-in result into the matching signed-in or signed-out notification for
    /// ExternalInterfaceHandler.
    /// </summary>
    public void AuthenticationResponse(bool isLogIn)
    {
        if (isLogIn)
        {
            ExternalInterfaceHandler.Instance.OnSignedInResponse();
        }
        else
        {
            ExternalInterfaceHandler.Instance.OnSignedOutResponse();
        }
    }
    public void Call_AchShow()
    {
        PlayGameServicesHandler.Instance.ShowAcheivements();
    }
    public void Call_LbShow()
    {
        PlayGameServicesHandler.Instance.ShowLeaderBoard();
    }
    public void Check_AchievementUnlock(int achievementID)
    {
        PlayGameServicesHandler.Instance.UnlockAchievement(achievementID);
    }
    public void Check_MoreGamesLink()
    {
        AdsManager.Instance.ShowMoreGames();
    }
    /// <summary>
    /// The ad status is reported only when an AdsManager exists. An automatic sign-in is tried only
    /// while PlayerPrefs has no "FirstTime" key.
    /// </summary>
    public void MenuAd(int CurrentLevel)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            Check_DiscountPopUp();
            if (AdsManager.Instance != null)
            {
                AdsManager.Instance.SetStatus(ReachedPage.Menu, CurrentLevel);
            }
            if (!PlayerPrefs.HasKey("FirstTime"))
            {
                Call_GPAuthenticate();
            }
        }
    }
    public void IngameAd(int CurrentLevel)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (AdsManager.Instance != null)
            {
                AdsManager.Instance.SetStatus(ReachedPage.InGame, CurrentLevel);
            }
        }
    }
    public void LevelCompAd(int CurrentLevel)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (AdsManager.Instance != null)
            {
                // The ad is requested through AdsManager's delayed path, using the delay
                // configured on AdsManager itself.
                AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelComplete, AdsManager.Instance.levelCompleteAdDelay, CurrentLevel);
            }
            ShowGPlusBtn();
        }
    }
    public void LevelFailAd(int CurrentLevel)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (AdsManager.Instance != null)
            {
                AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelComplete, AdsManager.Instance.levelFailAdDelay, CurrentLevel);
            }
            ShowGPlusBtn();
        }
    }

    public void Call_GPAuthenticate()
    {
        // Skips authentication when the player is already signed in, so returning to the menu does
        // not prompt again.
        if (!PlayGameServicesHandler.Instance.IsSignedIn())
        {
            PlayGameServicesHandler.Instance.AuthenticateOrLogin(SignInEvent.None);
        }
    }
    public void ShowGPlusBtn()
    {
        Debug.Log("Show G+");
        GPlusButtonHandler.Instance.Show();
    }
    public void HideGPlusBtn()
    {
        Debug.Log("HIDE G+");
        GPlusButtonHandler.Instance.Hide();
    }
    public void InAppPacks_Succes(int CoinsCount)
    {
        Add_Coins(CoinsCount);
    }

    public void UnlockAll_Levels()
    {
        ExternalInterfaceHandler.Instance.OnReturn(eBUTTON_CALL_STATE.UnlockAllLevels, string.Empty);
    }

    public void UnlockAll_Upgrades()
    {
        ExternalInterfaceHandler.Instance.OnReturn(eBUTTON_CALL_STATE.UnlockAllCharacter, string.Empty);
    }
    public void UnlockAll_UpgradesnLevels()
    {
        ExternalInterfaceHandler.Instance.OnReturn(eBUTTON_CALL_STATE.UnlockAllLevels_Character, string.Empty);
    }

    public void Push_LB(int score)
    {
        PlayGameServicesHandler.Instance.PushScoreToLeaderBoard(score);
        print("Score Push Here");
    }
    public void Push_LB(long score)
    {
        PlayGameServicesHandler.Instance.PushScoreToLeaderBoard(score);
        print("Score Push Here");
    }
    /// <summary>
    /// Each entry in rateLevels that equals CurrentLevel schedules its own call, so a level listed
    /// twice opens the dialog twice. For example, with rateLevels {3, 5}, CurrentLevel 5 and Delay
    /// 2, Native_Rate runs once after 2 seconds.
    /// </summary>
    public void CheckRate(int CurrentLevel, float Delay)
    {
        for (int i = 0; i < AdsManager.Instance.rateLevels.Count; i++)
        {
            if (AdsManager.Instance.rateLevels[i] == CurrentLevel)
            {
                // Invoke finds the method by its name string, so renaming CallRateAfterDelay stops
                // the call from running without any compile error.
                Invoke("CallRateAfterDelay", Delay);
            }
        }
    }
    public void CheckShare(int CurrentLevel, float Delay)
    {
        for (int i = 0; i < AdsManager.Instance.shareLevels.Count; i++)
        {
            if (AdsManager.Instance.shareLevels[i] == CurrentLevel)
            {
                Invoke("CallShareAfterDelay", Delay);
            }
        }
    }
    /// <summary>
    /// Invoke targets for CheckRate and CheckShare; their names must match the strings passed to
    /// Invoke.
    /// </summary>
    void CallRateAfterDelay()
    {
        Native_Rate();
    }
    void CallShareAfterDelay()
    {
        Native_Share();
    }


    public void ShowPromoPopup(string Description)
    {
        AdsManager.Instance.ShowPromoPopup();
    }

    public void ShowToast(string message)
    {
        Debug.Log("Toas :" + message);
        AdsManager.Instance.ShowToast(message);
    }

    public void CheckAch_Unlock()
    {
        if (AchievementUnlockHandler.myScript != null)
        {
            AchievementUnlockHandler.myScript.Check_AchievementUnlock();
        }
    }

    /// <summary>
    /// Reads, adds and writes back the stored value. GetInt returns 0 for a missing key, so on a
    /// fresh install granting 200 stores 200.
    /// </summary>
    public void Add_Coins(int _coins)
    {
        PlayerPrefs.SetInt(StaticVariables_m.strCoinCount, PlayerPrefs.GetInt(StaticVariables_m.strCoinCount) + _coins);
    }
    /// <summary>
    /// Returns 0 when the key has not been saved yet.
    /// </summary>
    public int Get_Coins()
    {
        return PlayerPrefs.GetInt(TotalCoins);
    }
    public void Native_Share()
    {
        AdsManager.Instance.ShowShareDialog();
    }
    public void Native_Share(int _currentlevel)
    {
        AdsManager.Instance.ShowShareDialog(_currentlevel);
    }
    public void Native_Rate()
    {
        AdsManager.Instance.ShowRateDialog();
    }

    /// <summary>
    /// Grants a fixed 200 coins for a completed watch-and-earn video and then confirms with a
    /// toast.
    /// </summary>
    public void VideoSucces_WatchandEarn()
    {
        Add_Coins(200);
        ShowToast("Congratulations you got 200 Coins..");
    }
    public void VideoSucces_UpgradeUnlock()
    {
        ExternalInterfaceHandler.Instance.OnVideoAdsViewSuccess(RewardType.Unlock);
    }
    public void VideoSucces_ResumeGame()
    {
        ExternalInterfaceHandler.Instance.OnVideoAdsViewSuccess(RewardType.WatchToResume);
    }
    public void VideoSucces_DoubleReward()
    {
        ExternalInterfaceHandler.Instance.OnVideoAdsViewSuccess(RewardType.DoubleReward);
        ShowToast("Congratulations your rewards are doubled..");
    }

    /// <summary>
    /// Shows the localized price that Purchaser.OnInitialized stored under the product id, or "Buy"
    /// until the store has initialized. _idcount must be a valid index into AdsManager.productIds,
    /// otherwise the array access throws.
    /// </summary>
    public void Set_InAppPrice(Text _text, int _idcount)
    {
        _text.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[_idcount].id, "Buy");
    }

    /// <summary>
    /// Product indices 0, 1 and 2 trigger unlock calls and indices 4, 5 and 6 grant coins. Every
    /// other index, including 3, 7 and 8, leaves state unchanged.
    /// </summary>
    public void InAppSucces(int _inAppId)
    {
        switch (_inAppId)
        {
            case 1:
                //UnLockAllLevel...
                UnlockAll_Levels();
                break;
            case 0:
                //UnlockAllroles..
                UnlockAll_Upgrades();
                break;
            case 2:
                //UnLockAllLevelnRoles
                UnlockAll_UpgradesnLevels();
                break;

            case 4:
                Add_Coins(10000);
                break;
            case 5:
                Add_Coins(40000);
                break;
            case 6:
                Add_Coins(100000);
                break;

            case 3:
                break;
            case 7:
                break;
            case 8:
                break;
        }
    }
    public void ShowRewardedVideoAds(RewardType _videotype)
    {
        AdsManager.Instance.ShowRewardedVideo(_videotype);
    }
    /// <summary>
    /// _value is an index into AdsManager.productIds, the same index InAppSucces later receives.
    /// </summary>
    public void InAppPurchase(int _value)
    {
        Purchaser.Instance.BuyProductID(_value);
    }
    public void Call_FbShare()
    {
        FacebookHandler.Instance.Share();
    }
    public void Call_FBLike()
    {
        Application.OpenURL("https://www.facebook.com/examplestudio/");
    }
    public void Check_DiscountPopUp()
    {
    }
}
