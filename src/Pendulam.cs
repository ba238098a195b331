/*
 * Swings an object back and forth on local z using iTween ping-pong looping, with mfSpeed seconds
 * per leg. mbleft turns it 180 degrees on y.
 */
using UnityEngine;
public class Pendulam : MonoBehaviour 
{
	public float mfSpeed;
	private float mfAngle,Angle;
	public bool mbleft;
	Vector3 Myangle;

	void Start () 
	{
		Myangle=this.transform.eulerAngles;
		Angle=Myangle.z;

		if(mbleft)
		{
			Myangle.y=180;
		}else
		{
			Myangle.y=0;
		}
		this.transform.eulerAngles=Myangle;
		// The swing target is the starting z angle scaled by the fixed factor Mathf.Sin(200), in
		// radians.
		mfAngle=Angle*Mathf.Sin(200);

		PendulamFunction ();
	}

	void PendulamFunction()
	{	
		iTween.RotateTo(this.gameObject,iTween.Hash("z",mfAngle,"time",mfSpeed,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
	}

}
