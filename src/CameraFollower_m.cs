/*
 * Moves this camera between preset viewpoint objects found under a camera-position root, then
 * keeps it at a fixed offset from the player bike. Start collects the root's children tagged
 * "Side" into _LiCampos and, one second later, picks preset 2 and records the offsets.
 * CameraViewChange tweens the camera to a named preset, and when the tween finishes
 * SetingupCamerarFollow records fresh offsets so LateUpdate can follow. The preset indices depend
 * on the order of the children under _goCameraPOS, and at least four tagged children are needed.
 */
using UnityEngine;
using System.Collections.Generic;


public class CameraFollower_m : MonoBehaviour
{
	public static CameraFollower_m Instance;
    public 	GameObject	_goPlayer;
	public Transform _Target;
	public GameObject _goCameraPOS;

	public List<GameObject> _LiCampos = new List<GameObject>();
	Vector3	CamOffset;
	Vector3	cameraposOffset;
	public bool mbStartFollow;
	public GameObject Obj;


	void Awake ()
	{

	}
    // Use this for initialization
	void Start ()
    {
		mbStartFollow =false;
		Instance = this;
		_goPlayer =GameObject.Find("NewBike");
		_LiCampos.Clear ();
		CamerapositionFind ();
		Invoke ("SetIntroCameraView",1);
	}

	void LateUpdate ()
	{
		// Nothing happens until a preset has been chosen, which takes one second after Start.
		if (Obj == null) return;
		// Every collected preset carries the "Side" tag, so this branch applies to any preset
		// chosen so far.
		if(Obj.tag == "Side")
		{
			if (mbStartFollow)
			{   this.transform.position = _goPlayer.transform.position + CamOffset;
				this.gameObject.transform.LookAt (_Target.transform.position + new Vector3 (0, 0, 1));
			} else {
				this.gameObject.transform.LookAt (_goPlayer.transform);
			}
		}
		if (_goPlayer != null && mbStartFollow) 
		{

			// The preset root moves along with the player, so the presets keep their positions
			// relative to the bike.
			_goCameraPOS.transform.position = _goPlayer.transform.position + cameraposOffset;

		}
	}

	public void CameraViewChange(string msString)
	{
		msString = msString.ToLower ();
		// A string matching none of the cases leaves Obj unchanged, and the camera tweens to the
		// current preset again.
		switch(msString)
		{
		case"start":
			Obj = _LiCampos[2];
			break;
		case"side":
				Obj = _LiCampos [0];
			break;
		case"back":
			Obj = _LiCampos [1];
			break;
		case"zoom":
			Obj = _LiCampos [3];
			break;
		
		}
		iTween.MoveTo (this.gameObject, 
			iTween.Hash (
				"position", Obj.transform.position,
				"time", 1,
				"easetype", iTween.EaseType.easeInOutSine,
				"oncompletetarget", this.gameObject,
				"oncomplete", "SetingupCamerarFollow")
		);
	}

	void CamerapositionFind()
	{
		foreach (Transform child in        _goCameraPOS.transform) 
		{ 
			if (child.tag == "Side") 
			{
				_LiCampos.Add (child.gameObject);
			}
		}
	}
	void SetingupCamerarFollow()
	{
		mbStartFollow = true;
		// The camera is placed at player + CamOffset, so following keeps it at the chosen preset's
		// position relative to the bike at this moment.
		CamOffset = Obj.transform.position- _goPlayer.transform.position;
		cameraposOffset = _goCameraPOS.transform.position - _goPlayer.transform.position;

	}

	void SetIntroCameraView()
	{
		Obj = _LiCampos [2];
		SetingupCamerarFollow();
	}
}
