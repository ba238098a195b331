using UnityEngine;

/// <summary>
/// Plays the button, level win and level fail clips once each, at the listener's volume.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static SoundManager Instance;
	public AudioSource _asSource;
	public AudioClip _acButton, _acLevelWin, _acLevelFail;

	void Awake ()
	{
		Instance = this;
	}

	public void ButtonSound ()
	{
		_asSource.PlayOneShot (_acButton);
	}

	public void LevelWin ()
	{
		_asSource.PlayOneShot (_acLevelWin);
	}

	public void LevelFail ()
	{
		_asSource.PlayOneShot (_acLevelFail);
	}
}
