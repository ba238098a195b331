/*
 * A MonoBehaviour holding one GameObject reference set in the Inspector.
 */
using UnityEngine;



public class TtileAnimation_m : MonoBehaviour

{

	public GameObject _goOBJ; 





	void Start () {		

	}



    void IntroTtile()

	{

		

	}

	

}
