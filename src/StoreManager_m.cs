/*
 * Fills the store's price labels from ExternalInterfaceHandler each time its object is enabled. It
 * also offers methods that write unlock values to the same PlayerPrefs keys the menu checks.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

using UnityEngine.UI;



public class StoreManager_m : MonoBehaviour

{

    public static StoreManager_m Instance;



    public Text mtNoAds;

    public Text mtUnlockAllbike;

    public Text mtUnlockAllLevels;

    public Text mtUnlockAll;



    void OnEnable()

    {

        // Reassigned on each enable, so Instance refers to the most recently enabled store.
        Instance = this;



        SetBuyValue();

    }



    public void UnlockAllLevels()

    {

        print("Unlocked All Levels");



        PlayerPrefs.SetInt(StaticVariables_m.strUnlockedLevelsNo, StaticVariables_m.TotalLevels);

    }



    public void UnlockAllBikes()

    {

        print("Unlocked All bikes");



        PlayerPrefs.SetString(StaticVariables_m.UnlockedBikeDetails, "1111");

    }



    public void UnlockedAll()

    {

        print("Unlocked all ");

        PlayerPrefs.SetInt(StaticVariables_m.strUnlockedLevelsNo, StaticVariables_m.TotalLevels);

        PlayerPrefs.SetString(StaticVariables_m.UnlockedBikeDetails, "1111");

    }



    public void SetBuyValue()

    {



        // Index 0 labels the bike unlock, index 1 the levels unlock and index 2 the unlock-all
        // button.
        mtUnlockAllbike.text = ExternalInterfaceHandler.Instance.getStringForBuyButtons(0);

        mtUnlockAllLevels.text = ExternalInterfaceHandler.Instance.getStringForBuyButtons(1);

        mtUnlockAll.text = ExternalInterfaceHandler.Instance.getStringForBuyButtons(2);

    }

}
