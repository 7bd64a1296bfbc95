using UnityEngine;

public class EndGame : MonoBehaviour {

	public bool locked = true;
	public bool EndStatus;

	void OnTriggerEnter (Collider other)
	{
		//END THE NIGHT WHEN THE PLAYER REACHES THE UNLOCKED EXIT
		if (other.name == "Player" && !locked)
		{
			EndStatus = true;
		}
	}

	void Update ()
	{
		//FADE THE AUDIO OUT
		if (EndStatus)
		{
			AudioListener.volume -= Time.deltaTime;

			//ONCE SILENT START THE NEXT NIGHT WITH THE COUNTS RESET
			if (AudioListener.volume <= 0)
			{
				PlayerPrefs.SetInt("Nights", PlayerPrefs.GetInt("Nights") + 1);
				Pickup.goldFound = 0;
				Pickup.candlesFound = 0;
				Pickup.notesFound = 0;
				Pickup.artifactsFound = 0;
				Application.LoadLevel(Application.loadedLevelName);
			}
		}
	}
}
