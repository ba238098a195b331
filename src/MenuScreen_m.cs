using UnityEngine;
/// <summary>
/// Has no behaviour; it only marks a scene object.
/// </summary>
public class MenuScreen_m : MonoBehaviour {
	// Use this for initialization
	void Start () 
	{
		
	}
}
