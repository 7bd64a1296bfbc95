using UnityEngine;

public class ItemsTotal : MonoBehaviour {

	public int gold;
	public int candles;
	public int notes;

	void Awake ()
	{
		//COUNT THE PICKUPS IN THE LEVEL BY NAME
		foreach (Pickup pickup in FindObjectsOfType(typeof(Pickup)))
		{
			if (pickup.name == "Goldbar")
			{
				gold ++;
			}
			if (pickup.name == "Candle")
			{
				candles ++;
			}
			if (pickup.name == "Paper")
			{
				notes ++;
			}
		}
	}
}
