/*
 * Swings an obstacle forever with iTween: it rotates to mfAngle on local z over mfSpeed seconds,
 * waits half a second, then rotates back to zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Axe_m : MonoBehaviour 
{
	public float mfSpeed;
	public float mfAngle;
	void Start ()
	{
		CuttingFunction ();
	}
	void CuttingFunction ()
	{
		iTween.RotateTo(this.gameObject,iTween.Hash("z",mfAngle,"time",mfSpeed,"islocal",true,"easetype",iTween.EaseType.easeInQuint,"OnComplete","DelayInLift","OnCompleteTarget",this.gameObject));
	}
	void DelayInLift()
	{
		StartCoroutine (LeftObstacle(0.5f));
	}
	IEnumerator LeftObstacle (float _delay)
	{
		yield return new WaitForSeconds( _delay);
		// Finishing back at zero calls CuttingFunction again, which closes the loop.
		iTween.RotateTo(this.gameObject,iTween.Hash("z",0,"time",mfSpeed,"islocal",true,"easetype",iTween.EaseType.easeInOutSine,"OnComplete","CuttingFunction","OnCompleteTarget",this.gameObject));
	}

}
