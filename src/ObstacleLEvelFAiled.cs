/*
 * During gameplay, a Bike-tagged collider entering this trigger freezes the player's Rigidbody and
 * shows the level-failed screen.
 */
using UnityEngine;

public class ObstacleLEvelFAiled : MonoBehaviour
{
	void OnTriggerEnter (Collider col)
	{
		if(StaticVariables_m.mGameState!=eGamestate.Gameplay)
		{
			return;
		}
		if(col.tag=="Bike")
		{
			GameManager_m._goPlayer.GetComponent<Rigidbody>().isKinematic = true;
			UI_Manager_m.Instance.ShowLevelFailed();
		}
	}
}
