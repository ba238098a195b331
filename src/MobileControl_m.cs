/*
 * An on-screen accelerator or brake button, chosen by the object's tag. Pointer events set the
 * shared drive and brake flags. AccelerationFunction, called each frame by GameManager_m while the
 * player has control, turns those flags into throttle and brake values on the controlHub.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityStandardAssets.Vehicles.Car;

public class MobileControl_m : MonoBehaviour , IPointerDownHandler, IPointerUpHandler
{
	public static MobileControl_m Instance;
	public   GameObject ctrlHub;
	public	controlHub	outsideControls;
	// Use this for initialization
	void Start ()
	{
		Instance = this;
		ctrlHub = GameObject.Find("gameScenario");
		outsideControls = ctrlHub.GetComponent<controlHub>();

		// Gives the bike a small initial throttle before any input arrives.
		outsideControls.Vertical = 0.05f;
	}

	public void OnPointerDown(PointerEventData ped)
	{
		if(StaticVariables_m.mGameState != eGamestate.Gameplay)
			return;
		if(gameObject.tag == "Accelerator")
		{   if(GameManager_m._goPlayer.GetComponent<Rigidbody>().isKinematic == true)
			{
				GameManager_m._goPlayer.GetComponent<Rigidbody>().isKinematic = false;
			}
			StaticVariables_m.MbDrive = true;
		}
		if(gameObject.tag == "Brake")
		{
			StaticVariables_m.mbBrake = true;
		}

	}

	public void OnPointerUp(PointerEventData ped)
	{
		// Release clears the flag even outside gameplay, so a press cannot stay stuck across state
		// changes.
		if(gameObject.tag == "Accelerator")
		{
			StaticVariables_m.MbDrive = false;
		}
		if(gameObject.tag == "Brake")
		{
			StaticVariables_m.mbBrake = false;
		}
	}
	/// <summary>
	/// While driving, throttle rises 0.5 per second up to 1, so from 0.01 it takes about 2 seconds.
	/// When not driving, throttle drops to 0.01 and the brake value grows 0.1 per second. While the
	/// brake is held, the brake value rises 100 per second up to a cap of 40 and throttle is set to
	/// 0. The last two lines apply both values in every case.
	/// </summary>
	public void AccelerationFunction()
	{
		if(StaticVariables_m.MbDrive)
		{
			StaticVariables_m.BrakeValue=0;
			outsideControls.rearBrakeOn = false;
			if(StaticVariables_m.AccelarationValue < 1)
				StaticVariables_m.AccelarationValue += 0.5f*Time.deltaTime;
			else
				StaticVariables_m.AccelarationValue=1;
		}
		else 
		{
            if (StaticVariables_m.BrakeValue < 1)
            {
                StaticVariables_m.BrakeValue += 0.1f * Time.deltaTime;
            }
            else if (!StaticVariables_m.mbBrake)
            {
                StaticVariables_m.BrakeValue = 1;
            }
			outsideControls.rearBrakeOn = true;
			StaticVariables_m.AccelarationValue = 0.01f;
		}
		if(StaticVariables_m.mbBrake)
		{   outsideControls.rearBrakeOn = true;
			if(StaticVariables_m.BrakeValue<40)
				StaticVariables_m.BrakeValue += 100*Time.deltaTime;
			else
				StaticVariables_m.BrakeValue =40;
			StaticVariables_m.AccelarationValue=0;
			outsideControls.BrakePower = StaticVariables_m.BrakeValue;
		}
		else
		{   outsideControls.Vertical = StaticVariables_m.AccelarationValue;
		}

		outsideControls.BrakePower = StaticVariables_m.BrakeValue;
		outsideControls.Vertical = StaticVariables_m.AccelarationValue;
	}



	void SetAccelerationAfterRelase()
	{
		if(!outsideControls.rearBrakeOn)
			return;
		outsideControls.rearBrakeOn = false;
	}



}//EndBackSlashClass
