/*
 * Loading screen. After a two-second wait it starts loading the scene named in
 * StaticVariables_m._sSceneToLoad in the background. Each frame it shows the progress in a fill
 * bar and a percentage label.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingPage : MonoBehaviour 
{
	public Image _progressBar;
	public Text _LoadingText;
	private AsyncOperation _AsyncProcess;
	public Image[] _FootArray;
	public Sprite _enabledSpr;

	void Awake ()
	{
	}
	// Use this for initialization
	void Start () 
	{
		GameObject _goEmpty = new GameObject ();
		iTween.MoveTo (_goEmpty, iTween.Hash ("x",10,"time",1.0f));
		if(_progressBar)
			_progressBar.fillAmount = 0;
		
		StartCoroutine (ChangeSceneWithDelay (2.0f));
		ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.HideGPlus,null);
	}
	IEnumerator ChangeSceneWithDelay (float delay)
	{
		yield return new WaitForSeconds (delay);
		_AsyncProcess = SceneManager.LoadSceneAsync (StaticVariables_m._sSceneToLoad);
		_AsyncProcess.allowSceneActivation = true;   
	}
	void Update ()
	{
		if (_AsyncProcess != null) 
		{
			if(_progressBar)
				_progressBar.fillAmount = _AsyncProcess.progress / 0.9f;
			_LoadingText.text="Loading... "+Mathf.FloorToInt (_AsyncProcess.progress/0.9f *100)+"%";
		}
	}
}
