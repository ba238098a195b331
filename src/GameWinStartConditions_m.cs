/*
 * A trigger volume whose effect depends on its own tag and fires when an object tagged "Bike"
 * enters it. The tag selects one effect: start gameplay, end with a win, adjust the camera zoom,
 * fail the level, run a fade or record a checkpoint. The script also drives the fade tweens that
 * write the shadow alpha into GameManager_m. Instance holds whichever copy ran Start last, and
 * GameManager_m calls SkipFadein on that copy.
 */
using UnityEngine;

using UnityStandardAssets.Vehicles.Car;

public class GameWinStartConditions_m : MonoBehaviour 
{
	public static GameWinStartConditions_m Instance;
	// Use this for initialization
	void Start ()
	{
		Instance = this;
		// The start, fade and checkpoint volumes disable their own collider once used, so the
		// collider is enabled again when the scene starts.
		if(!gameObject.GetComponent<BoxCollider>().enabled)
			gameObject.GetComponent<BoxCollider>().enabled =true;

	}

	void OnTriggerEnter(Collider col)
	{   
        
	   if(col.tag == "Bike")
		{   
			if(gameObject.tag == "Start")
			{   print ("Calling trigger enter");
                // The start volume acts only once: the mbUserControl guard and the collider
                // disabled below both prevent a second run.
                if (!StaticVariables_m.mbUserControl)
                {
                    StaticVariables_m.mGameState = eGamestate.Gameplay;
                    GameManager_m._goPlayer.GetComponent<Rigidbody>().isKinematic = true;

                    StaticVariables_m.mbUserControl = true;
                    UI_Manager_m.Instance.ActiveUIButton();
                    SmoothFollowCs.Instance.CameraView(2.4f, 0.6f, -2.84f);
                    gameObject.GetComponent<BoxCollider>().enabled = false;
                    // Two seconds later setRotation switches the camera to the normal riding view
                    // (3, 1, -1).
                    Invoke("setRotation", 2);
                    if (GameManager_m.Instance.mtTaptoplay.text != " ")
                    {
                        GameManager_m.Instance.mtTaptoplay.text = " ";
                    }
                }
            }    
			else if(gameObject.tag == "End")
			{ 
                print("game End");
				GameManager_m._goPlayer.GetComponent<Rigidbody>().isKinematic = true;
				UI_Manager_m.Instance.ShowLevelWin();

			}
			else if(gameObject.tag == "Levelwin")
			{
				SmoothFollowCs.Instance.CameraView(0f, 1.2f, -4);
			}
			else if(gameObject.tag == "Levelfail")
			{   GameManager_m._goPlayer.GetComponent<Rigidbody>().isKinematic = true;
				UI_Manager_m.Instance.ShowLevelFailed();
			}
			else if(gameObject.tag == "fade")
			{   gameObject.GetComponent<BoxCollider>().enabled = false;
				Fadein() ;

			}
			else if(gameObject.tag == "ZoomOut")
			{ 
				SmoothFollowCs.Instance.CameraView(5, 2.5f, -3.7f);
			}
			else if(gameObject.tag == "ZoomIn")
			{
				SmoothFollowCs.Instance.CameraView(2.2f, 0.7f, -1.7f);
			}
			else if(gameObject.tag == "CheckPoint")
			{   
				// Saves the checkpoint position, the coin count and the remaining time, which
				// GameManager_m.ResettingGame restores after a resume.
				StaticVariables_m._mvResumepos = gameObject.transform.position;
				gameObject.GetComponent<BoxCollider>().enabled = false; 
				StaticVariables_m.ResumeCoin = StaticVariables_m.CoinCount;
				StaticVariables_m.mfResumetime = GameManager_m.Instance.mfGameTime;
				print (StaticVariables_m.ResumeCoin+"StaticVariables_m.ResumeCoin");
			}



		}
	}

	void Fadein()
	{
		// Fades the overlay from 0 to 255 over 1.5 seconds. FadeOut then waits 1.7 seconds and
		// fades it back to 0 over 1.5 seconds.
		iTween.ValueTo(gameObject,
			iTween.Hash(
				"from",0,
				"to",255,
				"time",1.5f,
				"easetype",iTween.EaseType.linear,
				"onupdate","Valueto",
				"oncomplete","FadeOut",
				"oncompletetarget",gameObject)
		);
	}

	void FadeOut()
	{
		iTween.ValueTo(gameObject,
			iTween.Hash(
				"from",255,
				"to",0,
				"time",1.5f,
				"delay",1.7f,
				"onupdate","Valueto")
		);
	}
	/// <summary>
	/// Same as Fadein but faster, reaching full alpha in 0.6 seconds.
	/// </summary>
	public void SkipFadein()
	{
		iTween.ValueTo(gameObject,
			iTween.Hash(
				"from",0,
				"to",255,
				"time",0.6f,
				"easetype",iTween.EaseType.linear,
				"onupdate","Valueto",
				"oncomplete","FadeOut",
				"oncompletetarget",gameObject)
		);
	}

	void Valueto(float val)
	{
		// Converts the tween value from 0 to 255 into alpha from 0 to 1; for example, 127.5
		// becomes 0.5.
		GameManager_m.Instance._mfAlpha = val/255;
	}

	void setRotation()
	{
		SmoothFollowCs.Instance.CameraView(3,1, -1);
	}

}//EndBackSlashClass
