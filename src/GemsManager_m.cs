/*
 * On each enable, fills the three gem-pack labels with texts from ExternalInterfaceHandler for
 * pack ids 4, 5 and 6. GemsUpdation adds Amount to the coin count saved in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
public class GemsManager_m : MonoBehaviour 
{
	public static GemsManager_m Instance;
	public Text Pack1,Pack2,Pack3;

	void OnEnable ()
	{
		Instance = this;
		Pack1.text = ExternalInterfaceHandler.Instance.getStringForBuyButtons (4);
		Pack2.text = ExternalInterfaceHandler.Instance.getStringForBuyButtons (5);
		Pack3.text = ExternalInterfaceHandler.Instance.getStringForBuyButtons (6);
	}
	
	// Use this for initialization
	void Start () 
	{
		Instance = this;
	}

		
	public void GemsUpdation (int Amount)
	{
		PlayerPrefs.SetInt(StaticVariables_m.strCoinCount,PlayerPrefs.GetInt(StaticVariables_m.strCoinCount)+Amount);
		print (Amount+"======Gems added");
	}




}
