/*
 * Strikes _Spikes downward on local y again and again. After mfStratDelay, and then every mfDelay
 * seconds, it eases the spikes to -mfdist over mfSpeed seconds, then moves them linearly back to
 * 0.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class HammerScript : MonoBehaviour 
{
	public GameObject _Spikes;
	public float mfSpeed;
	public float mfDelay;
	public float mfdist;
	
	public float mfStratDelay;
	// Use this for initialization
	void Start () 
	{
	
		StartCoroutine ( Spikes(mfStratDelay));
	}
	IEnumerator Spikes (float val)
	{
		print ("calling"+val);

		yield return new WaitForSeconds (val);
		iTween.MoveTo( _Spikes, iTween.Hash("y",-mfdist,"time",mfSpeed,"easetype",iTween.EaseType.easeInExpo,"islocal",true,"oncomplete","Moveback","oncompletetarget",this.gameObject));
		print ("calling::::::::::::::::::"+this.gameObject.name);
		// Each pass starts a fresh coroutine straight after starting the move. Strikes therefore
		// begin mfDelay seconds apart, with no extra wait for the move time.
		StartCoroutine ( Spikes(mfDelay));
	}
	void Moveback()
	{

		iTween.MoveTo( _Spikes, iTween.Hash("y",0,"time",mfSpeed,"easetype",iTween.EaseType.linear,"islocal",true));

	}
}
