/*
 * In the gameplay scene, activates only the bike at StaticVariables_m.SelectedBike and deactivates
 * all the others.
 */
using UnityEngine;

public class Bike_Manager_m : MonoBehaviour 
{
	public GameObject[] _myBikes;
	void Start ()
	{
		ActivatingBike ();
	}
	public void ActivatingBike ()
	{
		for (int i = 0; i < _myBikes.Length; i++) 
		{
			if(i==StaticVariables_m.SelectedBike)
			{
				_myBikes [i].SetActive (true);
			}else
			{
				_myBikes [i].SetActive (false);
			}
		}
	}
}
