// Stand-in for the bike physics' input hub (controlHub); the physics engine that reads it is not rebuilt, so these fields are only set and read by the game.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
	public class controlHub : MonoBehaviour
	{
		public float Vertical;
		public float BrakePower;
		public bool rearBrakeOn, restartBike, fullRestartBike, reverse;
	}
}
