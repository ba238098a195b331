/*
 * Drives the bike-selection menu. It shows one bike from _myBikes at the index in
 * StaticVariables_m.SelectedBike, turns it slowly on its own, and lets the player turn it by mouse
 * drag. An unlock string saved in PlayerPrefs decides whether the Play button or the Buy controls
 * appear. The string holds one character per bike, where '1' means unlocked. Buying spends the
 * saved coin count; if coins fall short, the gems page opens instead. A watched video unlocks the
 * bike at no cost. Every change of selection runs SetBikeVisible, which refreshes the arrows, the
 * price and the buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class BikeSelection_m : MonoBehaviour 
{
	public static BikeSelection_m Instance;
	public GameObject[] _myBikes;
	public GameObject _goNext,_goPrev;
	public Camera mycam;
	Vector3 mvScale;
	RaycastHit Hit;
	/// <summary>
	/// True while the pointer is held over a collider tagged Bike. It pauses the idle spin and
	/// turns on drag rotation.
	/// </summary>
	public bool mbHit;

	Ray Ray;
	[Header("BikePrice")]
	public Text mtAmount;
	public GameObject Adbutton;
	public int[] msBikeprice;
	/// <summary>
	/// Price of the selected bike. SetBikePrice caches it and BikePurchase spends it.
	/// </summary>
	int mymoney;
	public GameObject _goPlayButton,_goBuyButton,_goPriceTAg;

	float mfRotationSpeed=100;

	void Awake ()
	{
		mvScale= new Vector3(0.1f,0.1f,0.1f);
		Instance = this;
		if (!PlayerPrefs.HasKey (StaticVariables_m.UnlockedBikeDetails))
		{
			// Default unlock string: bike 0 unlocked and three more locked. PlayButtonStatus reads
			// it by index, so this default covers four bikes.
			PlayerPrefs.SetString(StaticVariables_m.UnlockedBikeDetails,"1000");

		}

	}
	
	void Start () 
	{
	
		SetBikeVisible ();
		SetGemsCount ();
	}

	void Update ()
	{
		RandomRotation ();
		MouseRotation ();
	}

	void SetBikeVisible ()
	{
		
		// Every bike is hidden and reset to scale 0.05 and a yaw of 270 degrees. The chosen bike
		// then grows from 0.05 to mvScale (0.1) in a quarter second.
		for(int i=0;i<_myBikes.Length;i++)
		{
			_myBikes[i].SetActive(false);
			_myBikes[i].transform.localScale= new Vector3(0.05f,0.05f,0.05f);

			_myBikes[i].transform.eulerAngles= new Vector3(0, 270, 0);
		}
		_myBikes[StaticVariables_m.SelectedBike].SetActive(true);
		iTween.ScaleTo(_myBikes[StaticVariables_m.SelectedBike],iTween.Hash("scale",mvScale,"time",0.25f,"easetype",iTween.EaseType.linear));

			// Arrows hide at the ends: Prev at index 0, Next at the last index (Length - 1).
			if(StaticVariables_m.SelectedBike<1)
			{
				_goPrev.SetActive(false);
			}else
			{
				_goPrev.SetActive(true);
			}

			if(StaticVariables_m.SelectedBike>=_myBikes.Length-1)
			{
				_goNext.SetActive(false);
			}else
			{
				_goNext.SetActive(true);
			}

		PlayButtonStatus ();
	}
	public void NextButton()
	{

		if(StaticVariables_m.SelectedBike<_myBikes.Length)
			{
				StaticVariables_m.SelectedBike++;
			}else
			{
				StaticVariables_m.SelectedBike=_myBikes.Length;
			}
			SetBikeVisible ();
	
	}
	public void PreviuosButton()
	{	
		print ("Calling ");
		if(StaticVariables_m.SelectedBike>0)
		{
			StaticVariables_m.SelectedBike--;
		}else
		{
			StaticVariables_m.SelectedBike=0;
		}
		SetBikeVisible ();
	}

	void RandomRotation () 
	{
		if (StaticVariables_m.mMenuState != eMenuState.BikeSelection)
			return;

		if(!mbHit)
		{
		// Turns about its own vertical axis at 8 degrees per second while it is not being dragged.
		_myBikes[StaticVariables_m.SelectedBike].transform.RotateAround(_myBikes[StaticVariables_m.SelectedBike].transform.position, new Vector3(0,1,0),8* Time.deltaTime);

		}
	}

	public void StopBikeRotation()
	{
		_myBikes[StaticVariables_m.SelectedBike].transform.eulerAngles=new Vector3(0,0,0);
	}

	void TouchRotation ()
	{
		if (StaticVariables_m.mMenuState != eMenuState.BikeSelection)
			return;
		
		if( Input.touchCount > 0 )
		{
			Touch touch = Input.touches[0];
			Ray = Camera.main.ScreenPointToRay (touch.position);
		}
		if (Physics.Raycast(Ray,out Hit))
		{
			if(Hit.collider.tag=="Bike")
			{
					mbHit = true;
			}
		}else
		{
			mbHit = false;
		}

		if(Input.touchCount >= 1 && mbHit)
		{
			Touch touch = Input.GetTouch(0);
			if(touch.phase == TouchPhase.Moved)
			{
				_myBikes[StaticVariables_m.SelectedBike].transform.Rotate (0, -touch.deltaPosition.x * mfRotationSpeed, 0);
			}
		}
	}
	void MouseRotation()
	{
		// While the left button is held, a ray is cast from mycam each frame. A hit on a
		// Bike-tagged collider sets mbHit and any other hit clears it. If the ray hits nothing,
		// mbHit keeps its last value.
		if(Input.GetMouseButton(0)  )
		{
			Ray = mycam.ScreenPointToRay(Input.mousePosition);
			if( Physics.Raycast(Ray, out Hit))
			{
				if(Hit.collider.tag=="Bike")
				{
					print (Hit.collider.name);
					mbHit=true;
				}else
				{
					mbHit=false;
				}

			}
		}

		// Releasing the button always ends the drag.
		if(Input.GetMouseButtonUp(0))
		{
			mbHit=false;
		}

		if (mbHit)
		{
			// Horizontal mouse motion is scaled by 100/3, and the sign is flipped before turning
			// about the up axis.
			float v =Input.GetAxis ("Mouse X") * mfRotationSpeed/3;
			_myBikes[StaticVariables_m.SelectedBike].transform.Rotate (Vector3.up * -v);
		}
	}

	void  PlayButtonStatus ()
	{
		SetBikePrice ();
		string _sUnlockedBikes=PlayerPrefs.GetString (StaticVariables_m.UnlockedBikeDetails);
		print (_sUnlockedBikes);
		// Reads this bike's character in the unlock string. '1' shows Play; anything else shows
		// Buy, the price tag and the ad button.
		if(_sUnlockedBikes.Substring(StaticVariables_m.SelectedBike,1)=="1")
		{
			_goPlayButton.SetActive(true);
			_goBuyButton.SetActive(false); 
			_goPriceTAg.SetActive(false);
			Adbutton.SetActive(false);
		}else
		{
			_goPlayButton.SetActive(false);
			_goBuyButton.SetActive(true);
			_goPriceTAg.SetActive(true);
			Adbutton.SetActive(true);
		}
		MenuUI_canvas.Instance.SetVideoButtonVisibilityAndCount();
	}
	int SetBikePrice ()
	{
		// The price array is indexed by SelectedBike, so it needs one entry per bike.
		mymoney= msBikeprice[StaticVariables_m.SelectedBike];
		mtAmount.text=string.Empty+	mymoney;
		return mymoney;
	}
	public void BikePurchase ()
	{
		// mymoney is the price from the last SetBikePrice call, which PlayButtonStatus makes on
		// every selection.
		if(mymoney>PlayerPrefs.GetInt(StaticVariables_m.strCoinCount))
		{
			// Not enough coins: the screen moves to the gems page, and nothing is deducted or
			// unlocked.
			MenuUI_canvas.Instance.CloseBikeSelection();
			MenuUI_canvas.Instance.ShowGemsPage();
		}else
		{
			// Deducts the price, then sets this bike's character to '1'. The string is rebuilt
			// character by character before it is saved.
			PlayerPrefs.SetInt(StaticVariables_m.strCoinCount,PlayerPrefs.GetInt(StaticVariables_m.strCoinCount)-mymoney);
			string _sUnlockedBikes=PlayerPrefs.GetString (StaticVariables_m.UnlockedBikeDetails);
			char[] _cUnlockedBikes=_sUnlockedBikes.ToCharArray();
			_cUnlockedBikes[StaticVariables_m.SelectedBike]='1';
			_sUnlockedBikes=string.Empty;
			for(int i=0;i<_cUnlockedBikes.Length;i++)
			{
				_sUnlockedBikes+=_cUnlockedBikes[i];
			}
			PlayerPrefs.SetString(StaticVariables_m.UnlockedBikeDetails,_sUnlockedBikes);
		}
		// Runs after both branches, so the buttons and the coin label show the result.
		PlayButtonStatus ();
		SetGemsCount ();
	}
	void SetGemsCount ()
	{
		MenuUI_canvas.Instance.mtBikeSelGEmCount.text=string.Empty+PlayerPrefs.GetInt(StaticVariables_m.strCoinCount);
	}
	/// <summary>
	/// Unlocks the selected bike with no coin charge, using the same string edit as BikePurchase.
	/// </summary>
	public void VideoAdBikepurchaseStatus ()
	{
		string _sUnlockedBikes=PlayerPrefs.GetString (StaticVariables_m.UnlockedBikeDetails);
		char[] _cUnlockedBikes=_sUnlockedBikes.ToCharArray();
		_cUnlockedBikes[StaticVariables_m.SelectedBike]='1';
		_sUnlockedBikes=string.Empty;
		for(int i=0;i<_cUnlockedBikes.Length;i++)
		{
			_sUnlockedBikes+=_cUnlockedBikes[i];
		}
		PlayerPrefs.SetString(StaticVariables_m.UnlockedBikeDetails,_sUnlockedBikes);
		PlayButtonStatus ();
	}

}
