/*
 * Runs the level-complete screen. On enable it records level progress, adds the level's coins to
 * the saved total, and animates the total label counting up to the new balance. Two ad rewards can
 * add more coins. WatchAd adds a given amount; MutipleAd adds the level's coins a second time and
 * hides its button. Both rerun the count-up toward the new saved value. Start then requests the
 * level-complete ad and submits TargetGemscount as a score.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelWin_m : MonoBehaviour {
	public Text mtTotalGems,mtCollectedGems,mtMytime,mtTargetTime;
	public static LevelWin_m Instance;
	int totalUnlockedLevels;
	int miLevelGems,TotalGemsCount,TargetGemscount;
	float PushVal;
	public GameObject AddButton;
	void OnEnable () 
	{
		Instance = this;
		StaticVariables_m.mPreviousgameState=eGamestate.None;
		UnlockingLevels ();
		SetAllGameData ();
		mtTotalGems.text=PlayerPrefs.GetInt(StaticVariables_m.strCoinCount).ToString ();

	}
	void Start ()
	{
		Invoke ("ShowLevelCompleteAd",0f);

	}
	public void UnlockingLevels ()
	{
		// Saves CurrentLevel as the unlocked-level marker only when the level is below TotalLevels
		// and not below the stored marker. For example, finishing level 3 with 2 stored writes 3,
		// while replaying level 1 keeps 2.
		if (StaticVariables_m.CurrentLevel < StaticVariables_m.TotalLevels &&  (StaticVariables_m.CurrentLevel ) >= PlayerPrefs.GetInt (StaticVariables_m.strUnlockedLevelsNo)) 
		{
			PlayerPrefs.SetInt (StaticVariables_m.strUnlockedLevelsNo, StaticVariables_m.CurrentLevel);
			
		}
		print (PlayerPrefs.GetInt (StaticVariables_m.strUnlockedLevelsNo)+" after win");
	}
		
	void SetAllGameData ()
	{
		TotalGemsCount=PlayerPrefs.GetInt (StaticVariables_m.strCoinCount);
		miLevelGems=StaticVariables_m.CoinCount;
		mtCollectedGems.text=StaticVariables_m.CoinCount.ToString ();
		// The target is the old total plus this level's coins, and the label counts from
		// TotalGemsCount up to it.
		TargetGemscount = TotalGemsCount + miLevelGems;
		PlayerPrefs.SetInt (StaticVariables_m.strCoinCount, TargetGemscount);
		SettingTimeFormat ();
		SetvalIncrement ();

	}
	void SettingTimeFormat ()
	{
		int minutes = Mathf.FloorToInt(StaticVariables_m.GameTime / 60F);
		int seconds = Mathf.FloorToInt(StaticVariables_m.GameTime  % 60F);
		float myTime = StaticVariables_m.GameTime - GameManager_m.Instance.mfGameTime;
		int Myminute = Mathf.FloorToInt(myTime / 60F);
		int Myseconds = Mathf.FloorToInt(myTime % 60F);
		mtTargetTime.text=string.Empty+minutes.ToString("00")+" : "+seconds.ToString("00");
		mtMytime.text=string.Empty+Myminute.ToString("00")+" : "+Myseconds.ToString("00");
	}
	void SetvalIncrement ()
	{
		// After a one-second delay, calls Setval on each update with the value being tweened
		// toward TargetGemscount.
		iTween.ValueTo(this.gameObject,iTween.Hash("From",TotalGemsCount,"to",TargetGemscount,"time",0.25f,"delay",1,"easetypae",iTween.EaseType.linear,"onupdate","Setval","onupdatetarget",this.gameObject));
	}
	void Setval (float Val )
	{
		mtTotalGems.text=Val.ToString ("0");
		// The last displayed value.
		PushVal=Val;
	}
	public void WatchAd (int Myno)
	{
		print ("watch Ad");
		// Adds Myno to the saved coins and sets a new target for the count-up. TotalGemsCount is
		// unchanged, so the animation starts again from the total before the level.
		PlayerPrefs.SetInt (StaticVariables_m.strCoinCount,PlayerPrefs.GetInt (StaticVariables_m.strCoinCount)+Myno);
		TargetGemscount = PlayerPrefs.GetInt (StaticVariables_m.strCoinCount);
		SetvalIncrement ();
	}

	public void MutipleAd ()
	{
		print ("watch duble");

		if (AddButton != null) {
			AddButton.SetActive (false);
		}
		// The collected label shows double, and the level's coins are added to the saved total a
		// second time.
		mtCollectedGems.text = (miLevelGems * 2).ToString ("0");
		PlayerPrefs.SetInt (StaticVariables_m.strCoinCount, PlayerPrefs.GetInt (StaticVariables_m.strCoinCount) + miLevelGems);
		TargetGemscount = PlayerPrefs.GetInt (StaticVariables_m.strCoinCount);
		SetvalIncrement ();

	}

	void ShowLevelCompleteAd ()
	{
		if(ExternalInterfaceHandler.Instance)
		{
			ExternalInterfaceHandler.Instance.OnAdsRelatedCalls(eADS_STATE.LevelComplete);
			// Submits the total the screen counts up to.
			ExternalInterfaceHandler.Instance.OnPGSRelatedCalls(eBUTTON_CALL_STATE.SubmitScore,TargetGemscount);
		}

	}
}
