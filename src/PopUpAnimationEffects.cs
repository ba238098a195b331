using System.Collections;
using UnityEngine;

/// <summary>
/// On each game-scene panel: the entry sets the game state at once, then pops the panel in; the exit
/// switches it off after a delay, unless it was opened again meanwhile.
/// </summary>
public class PopUpAnimationEffects : MonoBehaviour
{
	bool mbOpen;

	public IEnumerator OnEntryAnimation (eGamestate state)
	{
		StaticVariables_m.mGameState = state;
		return PopIn ();
	}

	public IEnumerator OnExitAnimation (float delay)
	{
		mbOpen = false;
		yield return new WaitForSeconds (delay);
		if (!mbOpen)
			gameObject.SetActive (false);
	}

	protected IEnumerator PopIn ()
	{
		mbOpen = true;
		transform.localScale = Vector3.zero;
		iTween.ScaleTo (gameObject, iTween.Hash ("scale", Vector3.one, "time", 0.3f, "easetype", iTween.EaseType.easeOutCirc));
		yield return null;
	}
}
