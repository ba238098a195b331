using System.Collections;
using UnityEngine;

/// <summary>
/// On each menu page: the entry keeps the page being left in mPreviousState and sets the new page,
/// then pops it in; the exit pops it out and switches it off.
/// </summary>
public class MenuPopupAnimationEffect : PopUpAnimationEffects
{
	public IEnumerator OnEntryAnimation (eMenuState state)
	{
		StaticVariables_m.mPreviousState = StaticVariables_m.mMenuState;
		StaticVariables_m.mMenuState = state;
		return PopIn ();
	}

	public IEnumerator OnExitAnimation ()
	{
		iTween.ScaleTo (gameObject, iTween.Hash ("scale", Vector3.zero, "time", 0.3f, "easetype", iTween.EaseType.linear));
		return OnExitAnimation (0.3f);
	}
}
