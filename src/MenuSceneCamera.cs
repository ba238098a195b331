/*
 * Plays the menu intro. The camera moves to _goPos1 over 5 seconds while the gate rises and the
 * camera's z roll eases to 0. It then moves and turns to _goPos2 over 2 seconds and asks
 * MenuUI_canvas to show the menu. Separately, Start fades the shadow image from opaque to clear
 * with an iTween value tween.
 */
using UnityEngine;
using UnityEngine.UI;
public class MenuSceneCamera : MonoBehaviour 
{
	public static MenuSceneCamera instance;
	public GameObject _goPos1,_goPos2;
	public GameObject _goGate;
	public Image _ImShadow;

	float _mfAlpha;
	void Awake () 
	{
		instance=this;
	}
	
	// Use this for initialization
	void Start () 
	{
		FadeOut ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Also skips before the fade begins, while _mfAlpha is still 0, so the image keeps its own
		// alpha until then.
		if(_ImShadow && _mfAlpha!=0)
			_ImShadow.color=new Color (_ImShadow.color.r, _ImShadow.color.g, _ImShadow.color.b, _mfAlpha);
	}

	public void IntroductionCamera ()
	{
		iTween.MoveTo(this.gameObject,iTween.Hash("position",_goPos1.transform.position,"time",5,"easetype",iTween.EaseType.linear,"islocal",true,"oncomplete","rotation","oncompletetarget",this.gameObject));
		iTween.MoveTo(_goGate,iTween.Hash("y",1,"time",1,"delay",2.2f,"easetype",iTween.EaseType.easeInOutSine,"islocal",true));

		iTween.RotateTo (this.gameObject, iTween.Hash ("z", 0, "time", 1,"delay",0.2f, "easetype", iTween.EaseType.easeInOutSine));
	}
	void rotation ()
	{

		iTween.MoveTo(this.gameObject,iTween.Hash("position",_goPos2.transform.position,"time",2,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.RotateTo (this.gameObject, iTween.Hash ("rotation", _goPos2.transform.eulerAngles, "time", 2, "easetype", iTween.EaseType.easeInOutSine,"oncomplete","LoadMenu","oncompletetarget",this.gameObject));

	}
	void LoadMenu ()
	{
			MenuUI_canvas.Instance.ShowMenuScreen ();
	}
	/// <summary>
	/// Jumps straight to the final _goPos2 position and rotation, skipping the intro moves.
	/// </summary>
	public void Fixedpos ()
	{
		this.gameObject.transform.position=_goPos2.transform.position;
		this.gameObject.transform.eulerAngles=_goPos2.transform.eulerAngles;
	}
	void FadeOut ()
	{
		iTween.ValueTo(this.gameObject,iTween.Hash("from",255,"to",0,"time",1.5f,"delay",1.7f,"onupdate","Valueto"));
	}
	void Valueto (float val)
	{
		// Maps the tween's 255-to-0 range to alpha 1 to 0. For example, 127.5 gives 0.5.
		_mfAlpha = (val / 255);
	}

}
