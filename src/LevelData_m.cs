/*
 * Stores the level's spawn point, read from _goStartpos on Awake, and publishes the level's time
 * limit to StaticVariables_m.GameTime.
 */
using UnityEngine;

public class LevelData_m : MonoBehaviour 
{
	public Vector3 MvStartPos;
	public Vector3 mvMidpoint;
	public GameObject _goStartpos,_goMidpoint;
	public float mfGameTime;

	void Awake()
	{
		MvStartPos =_goStartpos.transform.position;
		StaticVariables_m.GameTime = mfGameTime;
	}
}
