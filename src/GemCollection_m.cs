using UnityEngine;

/// <summary>
/// Trigger volume on a gem: the bike riding in adds it to the run's count, plays the coin effect
/// and hides the gem.
/// </summary>
public class GemCollection_m : MonoBehaviour
{
	void OnTriggerEnter (Collider col)
	{
		if(col.tag=="Bike")
		{
			StaticVariables_m.CoinCount++;
			GameManager_m.Instance.CoinCollectionEffect (transform.position);
			gameObject.SetActive (false);
		}
	}
}
