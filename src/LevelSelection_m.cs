/*
 * Does nothing at runtime: its only method, Start, is empty.
 */
using UnityEngine;

public class LevelSelection_m : MonoBehaviour 
{
	void Start () 
	{
		
	}
}
