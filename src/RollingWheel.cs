/*
 * In Update, spins the object about its negative local x axis at mfSpeed degrees per second,
 * scaled by frame time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RollingWheel : MonoBehaviour
{
	public float mfSpeed;
	void Start () 
	{
		
	}
	IEnumerator Rotation ()
	{
		print ("rotating");
		yield return new WaitForSeconds ( 0f );
		transform.Rotate (new Vector3 ( 1, 0, 0 ) * mfSpeed *Time.deltaTime, Space.Self);
		StartCoroutine (Rotation ());
	}
	void Update () 
	{
		Rotating();
	}
	void Rotating()
	{
		if (this.gameObject != null)
		transform.Rotate (new Vector3 ( -1, 0, 0 ) * mfSpeed *Time.deltaTime, Space.Self);
	}
}
