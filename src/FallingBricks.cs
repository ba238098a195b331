/*
 * Makes a platform fall once something enters its trigger. With rigidBodyEffect it gets a
 * Rigidbody one second later and drops under physics. Otherwise iTween lowers it by moveDis over
 * 20 seconds, after mfdelay.
 */
using UnityEngine;

public class FallingBricks : MonoBehaviour 
{
	public float moveDis;
	private float y;
	public bool rigidBodyEffect;
	public float mfdelay;
	void Start () 
	{
		y = this.transform.position.y;
	}
		
	void Update () 
	{
	}

	void OnTriggerEnter(Collider col)
	{
		print (col.name);
		if (rigidBodyEffect)
			Invoke ("FallRigidBody", 1f);
		else
			FALL ();
	}
	void FallRigidBody()
	{
		if (this.gameObject.GetComponent<Rigidbody>() == null)
			this.gameObject.AddComponent<Rigidbody>();
	}
	void FALL()
	{
		iTween.MoveTo (this.gameObject,iTween.Hash("y",y-moveDis,"time",20,"delay",mfdelay));
	}
}
