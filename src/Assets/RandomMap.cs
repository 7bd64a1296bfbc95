using UnityEngine;

public class RandomMap : MonoBehaviour {
	
	public GameObject[] maps;
	protected int ranMap;
	public bool randomMapToggle;

	public int lastMap;



	/// <summary>
	/// This runs in Awake, so only the chosen map is active before other scripts' Start. "Last Map"
	/// reads 0 on the first run.
	/// </summary>
	void Awake () 
	{
		//ONLY RANDOMISE IF TOGGLE IS TRUE ON THIS SCRIPT
		if(randomMapToggle)
		{

			//DEACTIVATE ALL POSSIBLE MAPS
			foreach(GameObject g in maps)
			{
				g.transform.gameObject.SetActive(false);
			}

			//CHOOSE A RANDOM MAP TO ACTIVATE
			ranMap = Random.Range(0, maps.Length);


			//MAKE SURE THE SAME MAP IS NOT PICKED COMPARE IT AGAINST THE LAST MAP USED

			//IF RANDOM MAP IS NOT THE SAME
			if(ranMap != PlayerPrefs.GetInt("Last Map"))
			{
				maps[ranMap].transform.gameObject.SetActive(true);

				//SAVE SELECTED MAP TO LAST MAP BECAUSE SAME AS CHOOSEN
				lastMap = ranMap;
				// The choice is saved on every run, so the next scene load compares against it.
				PlayerPrefs.SetInt("Last Map", lastMap);
			}
			else
			{
				//GET ANOTHER MAP TO ACTIVATE - CHANCES ARE IT IS NOT THE SAME
				ranMap = Random.Range(0, maps.Length);
				maps[ranMap].transform.gameObject.SetActive(true);

				//SAVE SELECTED MAP TO LAST MAP BECAUSE SAME AS CHOOSEN
				lastMap = ranMap;
				PlayerPrefs.SetInt("Last Map", lastMap);
			}
		}
	}
}
