/*
 * Raises and lowers _Spikes on local y. Every mfDelay seconds it moves them to -1.3 over mfSpeed
 * seconds, then back to 0 once that move completes.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class Spikes_m : MonoBehaviour 
{
	public GameObject _Spikes;
	public float mfSpeed;
	public float mfDelay;
	float mfdist;
	// Use this for initialization
	void Start () 
	{
		mfdist = 1.3f;
		StartCoroutine ( Spikes());
	}

	IEnumerator Spikes ()
	{
		if(StaticVariables_m.mGameState!=eGamestate.Gameplay)
		{
			yield return null;
		}
		yield return new WaitForSeconds (mfDelay);
		iTween.MoveTo( _Spikes, iTween.Hash("y",-mfdist,"time",mfSpeed,"easetype",iTween.EaseType.easeOutCirc,"islocal",true,"oncomplete","Moveback","oncompletetarget",this.gameObject));

		// Restarting itself keeps the cycle going for as long as the object exists.
		StartCoroutine ( Spikes());
	}
	void Moveback()
	{
			iTween.MoveTo( _Spikes, iTween.Hash("y",0,"time",mfSpeed,"easetype",iTween.EaseType.easeOutCirc,"islocal",true));
	}

}
