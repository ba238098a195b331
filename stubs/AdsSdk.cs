// Stand-in for the maker's ads / store-configuration / Play Games SDK: not rebuilt, only the members the game calls; each prints what the real SDK would show and answers only from what the game hands it.
using System.Collections.Generic;
using UnityEngine;

public enum RewardType { Coins, Unlock, WatchToResume, DoubleReward }
public enum ReachedPage { Menu, InGame, LevelComplete }
public enum SignInEvent { None }

public class InAppProduct
{
	public string id;
	public bool isConsumable;
	public InAppProduct(string id, bool isConsumable) { this.id = id; this.isConsumable = isConsumable; }
}

public class AdsManager : MonoBehaviour
{
	public static AdsManager Instance;
	public InAppProduct[] productIds = new InAppProduct[0];
	public string storePublicKey, onesignalAppId;
	public List<int> rateLevels = new List<int>(), shareLevels = new List<int>();
	public float levelCompleteAdDelay, levelFailAdDelay;
	ReachedPage delayedPage;
	int delayedLevel;

	void Awake() { Instance = this; }
	public void SetStatus(ReachedPage page, int level) { Debug.Log("Ads: interstitial shown for " + page + " at level " + level); }
	public void SetStatusWithDelay(ReachedPage page, float delay, int level) { delayedPage = page; delayedLevel = level; Invoke(nameof(ShowDelayed), delay); }
	void ShowDelayed() { SetStatus(delayedPage, delayedLevel); }

	// MyAdsManager is game code (src/), which this assembly can't reference, so it is reached by name, like Unity's SendMessage.
	static void Report(string method, params object[] args)
	{
		foreach (var a in System.AppDomain.CurrentDomain.GetAssemblies())
			if (a.GetType("MyAdsManager") is System.Type t)
			{
				t.GetMethod(method).Invoke(t.GetField("myScript").GetValue(null), System.Reflection.BindingFlags.DoNotWrapExceptions, null, args, null);
				return;
			}
	}

	public void ShowRewardedVideo(RewardType type)
	{
		Debug.Log("Ads: rewarded video watched to the end: " + type);
		Report(new[] { "VideoSucces_WatchandEarn", "VideoSucces_UpgradeUnlock", "VideoSucces_ResumeGame", "VideoSucces_DoubleReward" }[(int)type]);
	}

	public void PurchaseSuccess(string productId)
	{
		int i = System.Array.FindIndex(productIds, p => p.id == productId);
		Debug.Log("Ads: purchase success " + productId + " (index " + i + ")");
		Report("InAppSucces", i);
	}

	public void ShowMoreGames() { Debug.Log("Ads: more games page"); }
	public void ShowPromoPopup() { Debug.Log("Ads: promo code popup"); }
	public void ShowToast(string message) { Debug.Log("Ads: toast: " + message); }
	public void ShowShareDialog() { Debug.Log("Ads: share dialog"); }
	public void ShowShareDialog(int level) { Debug.Log("Ads: share dialog for level " + level); }
	public void ShowRateDialog() { Debug.Log("Ads: rate dialog"); }
}

public class PlayGameServicesHandler
{
	public static PlayGameServicesHandler Instance = new PlayGameServicesHandler();
	public delegate void PlayGamesSiginIn(bool isLogIn);
	public static event PlayGamesSiginIn PlayGamesSignInEvent;
	public bool signedIn;
	public long bestScore;
	public List<int> achievements = new List<int>();

	public bool IsSignedIn() => signedIn;
	public void AuthenticateOrLogin(SignInEvent e) { SetSignedIn(true); }
	public void PlayGamesButtonClick() { SetSignedIn(!signedIn); }
	void SetSignedIn(bool v) { signedIn = v; Debug.Log("Play Games: signed " + (v ? "in" : "out")); PlayGamesSignInEvent?.Invoke(v); }
	public void PushScoreToLeaderBoard(int score) { PushScoreToLeaderBoard((long)score); }
	public void PushScoreToLeaderBoard(long score) { if (score > bestScore) bestScore = score; }
	public void UnlockAchievement(int id) { achievements.Add(id); }
	public void ShowLeaderBoard() { Debug.Log("Play Games: leaderboard, best score " + bestScore); }
	public void ShowAcheivements() { Debug.Log("Play Games: achievements unlocked: " + string.Join(", ", achievements)); }
}

public class GPlusButtonHandler
{
	public static GPlusButtonHandler Instance = new GPlusButtonHandler();
	public bool shown;
	public void Show() { shown = true; Debug.Log("G+ button shown: " + shown); }
	public void Hide() { shown = false; Debug.Log("G+ button shown: " + shown); }
}

public class FacebookHandler
{
	public static FacebookHandler Instance = new FacebookHandler();
	public void Share() { Debug.Log("Facebook: share post of the game"); }
}

public class AchievementUnlockHandler
{
	public static AchievementUnlockHandler myScript;
	public void Check_AchievementUnlock() { Debug.Log("Achievements: unlock check"); }
}
