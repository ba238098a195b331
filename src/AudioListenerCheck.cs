using UnityEngine;

/// <summary>
/// Applies the saved sound setting (1 on, 0 off) to the listener's volume, at start and on request.
/// </summary>
public class AudioListenerCheck : MonoBehaviour
{
	public static AudioListenerCheck Instance;

	void Awake ()
	{
		Instance = this;
	}

	void Start ()
	{
		SoundSetting ();
	}

	public void SoundSetting ()
	{
		AudioListener.volume = PlayerPrefs.GetInt (StaticVariables_m.SoundStatus) == 1 ? 1 : 0;
	}
}
