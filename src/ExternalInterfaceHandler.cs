/*
 * Routes game UI requests for ads, purchases, social sharing and leaderboards to
 * MyAdsManager.myScript, and relays results from that side back to the game. The handler is a
 * lazily created singleton that survives scene loads. OnExternalCallFromGame stores a single
 * callback; OnReturn invokes it with the resolved state and then clears it, while
 * OnVideoAdsViewSuccess invokes it without clearing it. Every forwarding call is skipped when
 * MyAdsManager.myScript is missing, so a request made without that manager does nothing and
 * triggers no callback.
 */
using UnityEngine;

#region External Interface Handler 

/// <summary>
/// Values that OnExternalCallFromGame, OnPGSRelatedCalls and OnReturn switch on; several values
/// fall into cases that take no action.
/// </summary>
public enum eBUTTON_CALL_STATE
{
    None,
    HideGPlus,
    ShowGPlus,

    PromoCode,
    ResumeVideoAds,
    RewardVideoAds,
    CoinVideoAds,
    CharacterUnlockVideoAds,

    CoinPack1,
    CoinPack2,
    CoinPack3,
    CoinPack4,
    CoinPack5,
    CoinPack6,
    CoinPack7,
    CoinPack8,
    CoinPack9,
    CoinPack10,

    RemoveAds ,

    UnlockAllCharacter,
    UnlockAllLevels,
    UnlockAllLevels_Character,
    Discount,
    ResumeInApp,
    DownloadGame_FreeCash,
    MoreGames,

    FBShare,
    FBLike,

    UnlockLevels_Native,
    UnlockCharacters_Native,

    SignIn,
    ShowAchievement,
    ShowLeaderboard,
    SubmitScore,
    SubmitAchievement
}

/// <summary>
/// Moments in the game flow at which OnAdsRelatedCalls picks which ad helper to call.
/// </summary>
public enum eADS_STATE { GamePlay, LevelComplete, LevelFailed, Menu }

public class ExternalInterfaceHandler : MonoBehaviour
{
    public delegate void ExternalInterfaceCallBack(eBUTTON_CALL_STATE _btnState);
    /// <summary>
    /// Only one callback is held at a time. Each OnExternalCallFromGame call overwrites it,
    /// including with null.
    /// </summary>
    public ExternalInterfaceCallBack OnInterfaceCallback;

    static ExternalInterfaceHandler mInstance = null;
    /// <summary>
    /// The first read of Instance creates a new GameObject carrying this component and marks it
    /// DontDestroyOnLoad. Later reads return that same instance.
    /// </summary>
    public static ExternalInterfaceHandler Instance
    {
        get
        {
            if (mInstance == null)
            {
                GameObject obj = new GameObject();
                obj.name = "ExternalInterfaceHandler";
                DontDestroyOnLoad(obj);
                obj.AddComponent<ExternalInterfaceHandler>();
                mInstance = obj.GetComponent<ExternalInterfaceHandler>();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// OnReturn falls back to this value when it is called with None.
    /// </summary>
    eBUTTON_CALL_STATE mButtonState;
    bool isTesting;
    private string _status = string.Empty;

    /// <summary>
    /// Stores the current level in AdLevelNo before dispatching, so each ad helper passes that
    /// level to the ads manager.
    /// </summary>
    public void OnAdsRelatedCalls(eADS_STATE mAdsState)
    {
        Debug.Log("::" + mAdsState);
        AdLevelNo = StaticVariables_m.CurrentLevel;

        switch (mAdsState)
        {
            case eADS_STATE.GamePlay: InGame_Ad_INT(); break;
            case eADS_STATE.LevelComplete: LC_AD(); break;
            case eADS_STATE.LevelFailed: LF_AD(); break;
            case eADS_STATE.Menu: Menu_Ad_INT(); break;
        }
    }

    int AdLevelNo;

    /// <summary>
    /// A pending callback from an earlier request is replaced here, so the reply to the earlier
    /// request reaches the new callback, or no callback if onCallBack is null.
    /// </summary>
    public void OnExternalCallFromGame(eBUTTON_CALL_STATE _touchState, ExternalInterfaceCallBack onCallBack = null)
    {
        Debug.Log("::" + _touchState);

        OnInterfaceCallback = onCallBack;

        switch (_touchState)
        {
            case eBUTTON_CALL_STATE.HideGPlus:
                {
					if (MyAdsManager.myScript)
						MyAdsManager.myScript.HideGPlusBtn ();

                }
                break;

            case eBUTTON_CALL_STATE.ShowGPlus:
                {
					if (MyAdsManager.myScript)
						MyAdsManager.myScript.ShowGPlusBtn();
                }
                break;

            case eBUTTON_CALL_STATE.PromoCode:
                {
					if (MyAdsManager.myScript)
						MyAdsManager.myScript.ShowPromoPopup("Enter Promo Code and get 5000 coins for FREE!!");
                }
                break;

            case eBUTTON_CALL_STATE.ResumeVideoAds:
                {
					if (MyAdsManager.myScript)
						MyAdsManager.myScript.ShowRewardedVideoAds(RewardType.WatchToResume);
                }
                break;

            case eBUTTON_CALL_STATE.RewardVideoAds:
                {
					if (MyAdsManager.myScript)
						MyAdsManager.myScript.ShowRewardedVideoAds(RewardType.DoubleReward);
                }
                break;

            case eBUTTON_CALL_STATE.CoinVideoAds:
                {
					if (MyAdsManager.myScript)
						MyAdsManager.myScript.ShowRewardedVideoAds(RewardType.Coins);
                }
                break;

            case eBUTTON_CALL_STATE.CharacterUnlockVideoAds:
                {
					if (MyAdsManager.myScript)
						MyAdsManager.myScript.ShowRewardedVideoAds (RewardType.Unlock);
                }
                break;


            // Coin packs 1 to 5 map to purchase indices 4 to 8. The unlock purchases below use
            // indices 0 to 2.
            case eBUTTON_CALL_STATE.CoinPack1:
				if(MyAdsManager.myScript)
					MyAdsManager.myScript.InAppPurchase(4);
                break;

            case eBUTTON_CALL_STATE.CoinPack2:
				if(MyAdsManager.myScript)
					MyAdsManager.myScript.InAppPurchase(5);
                break;

            case eBUTTON_CALL_STATE.CoinPack3:
				if(MyAdsManager.myScript)
					MyAdsManager.myScript.InAppPurchase(6);
                break;

            case eBUTTON_CALL_STATE.CoinPack4:
				if(MyAdsManager.myScript)
					MyAdsManager.myScript.InAppPurchase(7);
                break;

            case eBUTTON_CALL_STATE.CoinPack5:
				if(MyAdsManager.myScript)
					MyAdsManager.myScript.InAppPurchase(8);
                break;

            case eBUTTON_CALL_STATE.CoinPack6: //Just for Future Use

                break;

            case eBUTTON_CALL_STATE.CoinPack7: //Just for Future Use

                break;

            case eBUTTON_CALL_STATE.CoinPack8: //Just for Future Use

                break;

            case eBUTTON_CALL_STATE.CoinPack9: //Just for Future Use

                break;

            case eBUTTON_CALL_STATE.CoinPack10: //Just for Future Use

                break;

            case eBUTTON_CALL_STATE.RemoveAds: //Just for Future Use

                break;

            // Purchase index 0 unlocks all characters, 1 unlocks all levels and 2 unlocks both.
            case eBUTTON_CALL_STATE.UnlockAllCharacter:
                {
					if (MyAdsManager.myScript)
						MyAdsManager.myScript.InAppPurchase (0);
                }
                break;

            case eBUTTON_CALL_STATE.UnlockAllLevels:
                {
					if (MyAdsManager.myScript)
						MyAdsManager.myScript.InAppPurchase (1);
                }
                break;

            case eBUTTON_CALL_STATE.UnlockAllLevels_Character:
                {
					if (MyAdsManager.myScript)
						MyAdsManager.myScript.InAppPurchase (2);
                }
                break;

            case eBUTTON_CALL_STATE.ResumeInApp:

                break;

            case eBUTTON_CALL_STATE.DownloadGame_FreeCash:

                break;

            case eBUTTON_CALL_STATE.MoreGames:
                {
					if (MyAdsManager.myScript)
						MyAdsManager.myScript.Check_MoreGamesLink ();
                }
                break;

            case eBUTTON_CALL_STATE.FBShare:
                {
					if (MyAdsManager.myScript)
						MyAdsManager.myScript.Call_FbShare ();
                }
                break;

            case eBUTTON_CALL_STATE.FBLike:
                {
					if (MyAdsManager.myScript)
						MyAdsManager.myScript.Call_FBLike ();
                }
                break;

            case eBUTTON_CALL_STATE.UnlockLevels_Native:

                break;

            case eBUTTON_CALL_STATE.UnlockCharacters_Native:

                break;
        }
    }

    /// <summary>
    /// ScoreVal serves both as the leaderboard score for SubmitScore and as the value passed to the
    /// achievement check for SubmitAchievement. The other states ignore it.
    /// </summary>
    public void OnPGSRelatedCalls(eBUTTON_CALL_STATE _touchState,int ScoreVal = 0)
    {
        Debug.Log("::" + _touchState);

        switch (_touchState)
        {
            case eBUTTON_CALL_STATE.SignIn:
                {
					if (MyAdsManager.myScript)
						MyAdsManager.myScript.Call_Authenticate ();
                }
                break;

            case eBUTTON_CALL_STATE.ShowAchievement:
                {
					if (MyAdsManager.myScript)
						MyAdsManager.myScript.Call_AchShow ();
                }
                break;

            case eBUTTON_CALL_STATE.ShowLeaderboard:
                {
					if (MyAdsManager.myScript)
						MyAdsManager.myScript.Call_LbShow ();
                }
                break;

            case eBUTTON_CALL_STATE.SubmitScore:
                {
					if (MyAdsManager.myScript)
						MyAdsManager.myScript.Push_LB (ScoreVal);
                }
                break;

            case eBUTTON_CALL_STATE.SubmitAchievement:
                {
					if (MyAdsManager.myScript)
						MyAdsManager.myScript.Check_AchievementUnlock (ScoreVal);
                }
                break;
        }
    }

    /// <summary>
    /// When mState is None, the stored mButtonState is used instead. The callback is cleared after
    /// it is invoked, so through this path it fires at most once per request.
    /// </summary>
    public void OnReturn(eBUTTON_CALL_STATE mState = eBUTTON_CALL_STATE.None, string _status = "")
    {
        if (mState == eBUTTON_CALL_STATE.None)
            mState = mButtonState;

        switch (mState)
        {
            case eBUTTON_CALL_STATE.UnlockAllCharacter:
                {

                }
                break;

            case eBUTTON_CALL_STATE.UnlockAllLevels:
                {

                }
                break;

            case eBUTTON_CALL_STATE.UnlockAllLevels_Character:
                {

                }
                break;

            case eBUTTON_CALL_STATE.Discount:
                {

                }
                break;

            case eBUTTON_CALL_STATE.ResumeInApp:
                {

                }
                break;

            case eBUTTON_CALL_STATE.DownloadGame_FreeCash:
                {

                }
                break;
        }

        if (OnInterfaceCallback != null)
            OnInterfaceCallback(mState);

        OnInterfaceCallback = null;
    }

    /// <summary>
    /// Sign-in results are forwarded only when the menu canvas exists, so they are dropped during
    /// gameplay scenes.
    /// </summary>
    public void OnSignedInResponse()
    {
        if (MenuUI_canvas.Instance)
            MenuUI_canvas.Instance.SignInSuccess();
    }

    public void OnSignedOutResponse()
    {
        if (MenuUI_canvas.Instance)
            MenuUI_canvas.Instance.SignOutSuccess();
    }

    /// <summary>
    /// Maps the completed reward type back to the button state that requested it. RewardType.Coins
    /// produces no callback here. The callback stays set afterwards, so a later success can reach
    /// it again.
    /// </summary>
    public void OnVideoAdsViewSuccess(RewardType mRewardType)
    {
        if (mRewardType == RewardType.DoubleReward) //IF DOUBLE REWARD SUCCESSFULL
        {
            if (OnInterfaceCallback != null)
                OnInterfaceCallback(eBUTTON_CALL_STATE.RewardVideoAds);
        }
        else if (mRewardType == RewardType.WatchToResume)
        {
            if (OnInterfaceCallback != null)
                OnInterfaceCallback(eBUTTON_CALL_STATE.ResumeVideoAds);
        }
        else if (mRewardType == RewardType.Unlock)
        {
            if (OnInterfaceCallback != null)
                OnInterfaceCallback(eBUTTON_CALL_STATE.CharacterUnlockVideoAds);
        }
    }

    /// <summary>
    /// Returns the price text stored in PlayerPrefs under the product id at buttonId, or "Buy" when
    /// no value is stored or MyAdsManager.myScript is missing. buttonId must be a valid index into
    /// AdsManager.Instance.productIds.
    /// </summary>
    public string getStringForBuyButtons(int buttonId)
    {
		string _IAPPrice = "Buy";

		if (MyAdsManager.myScript) {
			_IAPPrice = PlayerPrefs.GetString (AdsManager.Instance.productIds [buttonId].id, "Buy");
		}

       return _IAPPrice;
    }

    /// <summary>
    /// Uses the AdLevelNo recorded by OnAdsRelatedCalls, so calling it directly passes whatever
    /// level was last stored.
    /// </summary>
    public void InGame_Ad_INT()
    {
		if(MyAdsManager.myScript)
			MyAdsManager.myScript.IngameAd(AdLevelNo);
    }

	public void Menu_Ad_INT()
	{
		if(MyAdsManager.myScript)
			MyAdsManager.myScript.MenuAd(AdLevelNo);
	}

    /// <summary>
    /// After a completed level, shows the level-complete ad and then runs the rate and share
    /// checks, each with the same level and 0.5f argument.
    /// </summary>
    void LC_AD()
    {
        if (MyAdsManager.myScript == null)
            return;
        MyAdsManager.myScript.LevelCompAd(AdLevelNo);
		MyAdsManager.myScript.CheckRate(AdLevelNo,0.5f);
		MyAdsManager.myScript.CheckShare (AdLevelNo , 0.5f);

    }

	void LF_AD()
	{
		if (MyAdsManager.myScript)
			MyAdsManager.myScript.LevelFailAd (AdLevelNo);
	}

}

#endregion
