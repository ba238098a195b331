/*
 * Runs one gameplay session. It finds the selected bike and the control hub, counts down the level
 * timer, shows the coin count, applies the fade alpha to the shadow overlay and handles
 * tap-to-skip on the intro. Start calls Initialize, which calls ResettingGame. That method
 * branches on whether the previous state was AddLevelFailed; in that case it restores the
 * checkpoint position, coins and remaining time. Other scripts read the static _goPlayer and
 * Instance.mfGameTime and write _mfAlpha.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;
public class GameManager_m : MonoBehaviour 
{
	public static GameManager_m Instance;
	GameObject	ctrlHub;
	controlHub	outsideControls;
	/// <summary>
	/// Static so that the trigger, control and camera scripts can reach the bike without a
	/// reference. Initialize sets it to the object named "NewBike" followed by the selected bike
	/// number.
	/// </summary>
	public static GameObject	_goPlayer;
	[Header("coincollection")]
	public GameObject _coinParticle;
	[Header("Zoombie")]
	public GameObject	_bullet;
	public GameObject _Gunpos;
	public Image	   _ImShadow;

	/// <summary>
	/// Overlay alpha in the range 0 to 1. GameWinStartConditions_m.Valueto writes it during fades,
	/// and ShadowEffect applies it every frame.
	/// </summary>
	public float _mfAlpha;
	public Vector3 mvSkipPos;
	public Vector3 mvMidpointPos;
	/// <summary>
	/// Set by Skipintro so that later taps do not start the skip again.
	/// </summary>
	bool mbShadow;
	public Text	mtTaptoplay;
	public Text mtGemsText;
	public Text	mtTimeText;

	public float mfGameTime;
	public float ResumeTime;
	// Use this for initialization
	void Start () 
	{   
		mbShadow =false;
		Instance = this;
		Initialize();
		// When resuming after a failed level, ResettingGame, reached through Initialize, has
		// already restored time and coins from the checkpoint, so the fresh-start defaults are
		// skipped.
		if(StaticVariables_m.mPreviousgameState !=eGamestate.AddLevelFailed )
		{
			mfGameTime = StaticVariables_m.GameTime;
			StaticVariables_m.CoinCount=0;
			UI_Manager_m.Instance.HideUIButtons();
		}
        if (ExternalInterfaceHandler.Instance)
        {
            ExternalInterfaceHandler.Instance.OnAdsRelatedCalls(eADS_STATE.GamePlay);
        }

	}
	
	void Update ()
	{
		// Coin text and shadow alpha update in any gameplay frame. The timer and acceleration run
		// only after the start trigger has given the player control.
		if(StaticVariables_m.mGameState != eGamestate.Gameplay)
			return;
			GemsUpadetinText();
			ShadowEffect();
		if(StaticVariables_m.mbUserControl)
		{
			MobileControl_m.Instance.AccelerationFunction();
			GetTimeUpdateText();
			mvMidpointPos = (_goPlayer.transform.position);
		
	      
		}
		if(Input.GetMouseButtonDown(0) && !mbShadow)
		{
			Skipintro();
		}
	}

	public void PauseGame()
	{
		_goPlayer.GetComponent<Rigidbody>().isKinematic = true;

	}
	public void ResumeGame()
	{
		_goPlayer.GetComponent<Rigidbody>().isKinematic = false;


	}

	/// <summary>
	/// Both branches release the brake, restart and reverse inputs, clear the drive and brake
	/// flags, unfreeze the bike and withdraw user control. The resume branch then gives control
	/// back through ResumeGameAfterLevelFailed and restores the camera view, timer and coins.
	/// </summary>
	public void ResettingGame()
	{
		if(StaticVariables_m.mPreviousgameState ==eGamestate.AddLevelFailed)
		{   
			print ("calling add resume");
			outsideControls.rearBrakeOn = false;
			outsideControls.restartBike = false;
			outsideControls.fullRestartBike = false;
			outsideControls.reverse = false;
			StaticVariables_m.MbDrive = false;
			StaticVariables_m.mbBrake = false;
			_goPlayer.GetComponent<Rigidbody>().isKinematic = false;
			StaticVariables_m.mbUserControl = false;
			ResumeGameAfterLevelFailed ();
			SmoothFollowCs.Instance.CameraView(3, 1, -1);
			mtTaptoplay.text =" ";
			mfGameTime =StaticVariables_m.mfResumetime;
			StaticVariables_m.CoinCount =StaticVariables_m.ResumeCoin;
			mtGemsText.text =StaticVariables_m.CoinCount.ToString();
		}
		else
		{
		print ("Normal reset");
		outsideControls.rearBrakeOn = false;
		outsideControls.restartBike = false;
		outsideControls.fullRestartBike = false;
		outsideControls.reverse = false;
		StaticVariables_m.MbDrive = false;
		StaticVariables_m.mbBrake = false;
		_goPlayer.GetComponent<Rigidbody>().isKinematic = false;
		StaticVariables_m.mbUserControl = false;
		}


	}

	public void Initialize()
	{
		_goPlayer = GameObject.Find("NewBike"+StaticVariables_m.SelectedBike);

		ctrlHub = GameObject.Find("gameScenario");
		outsideControls = ctrlHub.GetComponent<controlHub>();
		_Gunpos = _goPlayer;
		ResettingGame();
		_mfAlpha = 0;
	}

	public void CoinCollectionEffect(Vector3 pos)
	{
		Instantiate(_coinParticle, pos, Quaternion.identity);
	}

	public void ShadowEffect()
	{
		_ImShadow.color = new Color(_ImShadow.color.r, _ImShadow.color.g, _ImShadow.color.b, _mfAlpha);
	}

	/// <summary>
	/// Ignored once the player has control. Otherwise it freezes the bike, starts the quick fade,
	/// and one second later Skip places the bike at the skip point.
	/// </summary>
	public void Skipintro()
	{  if(!StaticVariables_m.mbUserControl)
		{
			_goPlayer.GetComponent<Rigidbody>().isKinematic = true;
			mbShadow =true;
			GameWinStartConditions_m.Instance.SkipFadein();
			Invoke("Skip" ,1);
			mtTaptoplay.text =" ";
		}
	}

	void Skip()
	{
		// Each call moves the stored skip point 2 units further back along z. mbShadow limits this
		// to one skip per session.
		mvSkipPos.z -=2;
		_goPlayer.transform.position = mvSkipPos;
		_goPlayer.GetComponent<Rigidbody>().isKinematic = false;
	}


	public void GemsUpadetinText()
	{   
		if (mtGemsText == null)
			return;
		mtGemsText.text =string.Empty+ StaticVariables_m.CoinCount;
	}
	/// <summary>
	/// Example: with mfGameTime at 125.7, minutes is 2 and seconds is 5, so the text reads "02 :
	/// 05". At zero the time is clamped, the bike is frozen and the level-failed screen is shown.
	/// </summary>
	void GetTimeUpdateText()
	{
		mfGameTime -=Time.deltaTime;
		if(mfGameTime <=0)
		{
			mfGameTime =0;
			_goPlayer.GetComponent<Rigidbody>().isKinematic = true;
			UI_Manager_m.Instance.ShowLevelFailed();
		}
		int minutes =Mathf.FloorToInt(mfGameTime /60.0f);
		int seconds = Mathf.FloorToInt(mfGameTime %60.0f);
		mtTimeText.text =string.Empty +minutes.ToString("00")+" : "+ seconds.ToString("00");
	}


	public void ResumeGameAfterLevelFailed()
	{   print (" calling resetting Game");
		UI_Manager_m.Instance.ShowIngameUI();
		_goPlayer.transform.localPosition = StaticVariables_m._mvResumepos;
		_goPlayer.GetComponent<Rigidbody>().isKinematic = false;
		StaticVariables_m.mbUserControl = true;
		UI_Manager_m.Instance.ActiveUIButton();

	}


}//EndBackSlashClass
