/*
 * Fills the level-failed screen on each enable: the coin total, the coins collected, and the time
 * played. It then adds this level's coins to the saved total.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelFailed_m : MonoBehaviour 
{
	public Text mtTotalGems,mtCollectedGems,mtMytime;
	void OnEnable ()
	{
		mtTotalGems.text=PlayerPrefs.GetInt(StaticVariables_m.strCoinCount).ToString ();
		mtCollectedGems.text = StaticVariables_m.CoinCount.ToString ();
		SettingTimeFormat ();

		// The total label was set above from the value before this addition, so it shows the
		// balance without this level's coins.
		PlayerPrefs.SetInt(StaticVariables_m.strCoinCount,PlayerPrefs.GetInt(StaticVariables_m.strCoinCount)+StaticVariables_m.CoinCount);
	}
	// Use this for initialization
	void Start ()
	{
		Invoke ("ShowLevelFailedAd",0f);
	
	}
	void SettingTimeFormat ()
	{
		int minutes = Mathf.FloorToInt(StaticVariables_m.GameTime / 60F);
		int seconds = Mathf.FloorToInt(StaticVariables_m.GameTime  % 60F);
		// Time played is the level's limit minus the time GameManager_m still has left. For
		// example, a limit of 120 with 45.5 left gives 74.5, shown as 01 : 14.
		float myTime = StaticVariables_m.GameTime - GameManager_m.Instance.mfGameTime;
		int Myminute = Mathf.FloorToInt(myTime / 60F);
		int Myseconds = Mathf.FloorToInt(myTime % 60F);
		mtMytime.text=string.Empty+Myminute.ToString("00")+" : "+Myseconds.ToString("00");
	}
	void ShowLevelFailedAd ()
	{
		// Does nothing when no ExternalInterfaceHandler instance exists.
		if(ExternalInterfaceHandler.Instance)
		{
			ExternalInterfaceHandler.Instance.OnAdsRelatedCalls(eADS_STATE.LevelFailed);
		}
		
	}
}
