/*
 * Static state shared by menus and gameplay: current game and menu states, input flags, coin and
 * level counters, the selected bike, the scene to load, and the PlayerPrefs key strings. Because
 * the values are static, they survive scene loads but reset when the app restarts.
 */
using UnityEngine;


public static class StaticVariables_m
{
	public static eGamestate mGameState= eGamestate.None;
	public static eMenuState mMenuState= eMenuState.None;
	public	static eCamaraState mCamaraState= eCamaraState.None;

	public static eMenuState mPreviousState= eMenuState.None;
	public static eGamestate mPreviousgameState= eGamestate.None;

	public static bool MbDrive=false;
	public static bool mbBrake=false;
	public static bool mbUserControl=false;
	public static bool mbIntro=false;
	/// <summary>
	/// PlayerPrefs keys. UnlockedBikeDetails stores the string BikeSelection_m uses, with one '1'
	/// per unlocked bike.
	/// </summary>
	public static string strUnlockedLevelsNo=" UnlockedLevels";
	public static string strCoinCount="CoinCount";
	public static string UnlockedBikeDetails=" UnlockedBikes";
	public static string SoundStatus= "Sound";

	public static int CoinCount=0;
	public static int ZoobieCount=0;
	/// <summary>
	/// 1-based: LevelMananger_m picks the level object at CurrentLevel - 1.
	/// </summary>
	public static int CurrentLevel=1;
	public static int UnlockedLevels=0;
	/// <summary>
	/// LevelWin_m stops moving the unlocked-level marker forward once this level is reached.
	/// </summary>
	public static int TotalLevels=14;
	public static int SelectedBike=0;
	public static int UnlockedBike=0;
	public static int ResumeCoin;

	public static string _sSceneToLoad="MenuScene";
	public static float AccelarationValue=0;
	public static float BrakeValue=1;
	public static float GameTime;
	public static Vector3 _mvResumepos=Vector3.zero;
	public static string PermanentResume="PermanentResume";
	public static float mfResumetime;
}

public enum eGamestate { None, MenuItems, Gameplay, GamePaused, LevelWin, LevelFailed, AddLevelFailed, Gems }
public enum eMenuState { None, MenuPage, LevelSelection, BikeSelection, GemsPage, Storepage, Settings }
public enum eCamaraState { None }
