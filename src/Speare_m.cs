/*
 * Thrusts _Spikes along local x. After mfStratDelay, and then every mfDelay seconds, it eases the
 * spikes to -mfdist over mfSpeed seconds, then back to 0.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class Speare_m : MonoBehaviour 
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
		
		yield return new WaitForSeconds (val);
		iTween.MoveTo( _Spikes, iTween.Hash("x",-mfdist,"time",mfSpeed,"easetype",iTween.EaseType.easeInExpo,"islocal",true,"oncomplete","Moveback","oncompletetarget",this.gameObject));

		// A new coroutine starts straight away, so thrusts begin mfDelay seconds apart.
		StartCoroutine ( Spikes(mfDelay));
	}
	void Moveback()
	{

		iTween.MoveTo( _Spikes, iTween.Hash("x",0,"time",mfSpeed,"easetype",iTween.EaseType.easeOutCirc,"islocal",true));

	}
}
