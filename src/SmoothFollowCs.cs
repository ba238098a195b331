/*
 * A camera that each frame eases toward a point in the target bike's local space and aims at the
 * bike. CameraView only stores pending coordinates. lerpingAmount copies them into the live
 * offsets at the end of Update, so a new view takes effect on the next frame and the camera glides
 * there through the Lerp.
 */
using UnityEngine;

public class SmoothFollowCs : MonoBehaviour
{
	public static SmoothFollowCs Instance;

	public Transform Target;
	public float mfDistance;
	public float mfHeight;
	public float mfDamping ;
	public float mfRotationDamping ;
	public float mfXpos ;
	public float mfLerpSmooth;

	public bool mbSmoothRotaiton = false;
	public bool mbFollowBehind;
	private Quaternion mqWantedRotation;
	private Vector3 mvWantedpostion = Vector3.zero;
	float Xnew;
	float Ynew;
	float Znew;



    // Use this for initialization
    void Start () 
	{
		Instance = this;
		Target = GameObject.Find("NewBike"+ StaticVariables_m.SelectedBike).transform;


		CameraView (-1, 0.8f, 3);
	}	


	void Update () 
	{   
        if (mbFollowBehind)
            mvWantedpostion = Target.TransformPoint(0, mfHeight, -mfDistance);
        else
            mvWantedpostion = Target.TransformPoint (mfXpos,mfHeight, mfDistance);

	// Example: with mfDamping 5 at 60 frames per second, the camera covers about 8 percent of the
	// remaining gap each frame, aiming 0.5 units above the computed point.
	transform.position = Vector3.Lerp (transform.position, mvWantedpostion +new Vector3(0 ,0.5f ,0), Time.deltaTime * mfDamping);
		if (mbSmoothRotaiton) {
			mqWantedRotation = Quaternion.LookRotation (Target.position - transform.position);
			transform.rotation = Quaternion.Slerp (transform.rotation, mqWantedRotation, Time.deltaTime * mfRotationDamping);
		} else {
			transform.LookAt (Target.transform.position + new Vector3 (0, 1, 0));
		}
		// Runs after the position update, so offsets set through CameraView apply from the next
		// frame.
		lerpingAmount();
	}


	public void CameraView(float xpos, float ypos , float zpos)
	{
		Xnew = xpos;
		Ynew = ypos;
		Znew = zpos;
	}

	void lerpingAmount()
	{   
		mfXpos = Xnew;
		mfHeight = Ynew;
		mfDistance=Znew;
	}



}//EndBackSlashClass
