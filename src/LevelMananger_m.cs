/*
 * Enables only the level object for StaticVariables_m.CurrentLevel, which is 1-based. It then
 * copies that level's start and midpoint positions into GameManager_m.
 */
using UnityEngine;

public class LevelMananger_m : MonoBehaviour 
{
	public GameObject[] _GoLevels;

	void Start () 
	{
		ActivatingLevels ();
		// Runs 0.1 seconds later, after the chosen level is active and its LevelData_m has filled
		// MvStartPos.
		Invoke ("SetSkipPOs",0.1f);
	}

	void ActivatingLevels ()
	{
		for (int i = 0; i < _GoLevels.Length; i++)
		{
			_GoLevels [i].SetActive (false);
		}
		_GoLevels [StaticVariables_m.CurrentLevel - 1].SetActive (true);
	}
	void SetSkipPOs ()
	{
		GameManager_m.Instance.mvSkipPos= _GoLevels [StaticVariables_m.CurrentLevel - 1].GetComponent<LevelData_m> ().MvStartPos;
		GameManager_m.Instance.mvMidpointPos= _GoLevels [StaticVariables_m.CurrentLevel - 1] .GetComponent<LevelData_m> ().mvMidpoint;
	}
}
