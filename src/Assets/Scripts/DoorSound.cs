using UnityEngine;

public class DoorSound : MonoBehaviour {

	public AudioClip openSound;
	public AudioClip knockSound;
	public bool doorOpen;

	void Update ()
	{
		//OPEN THE DOOR ONCE THE OPEN ANIMATION PLAYS
		if (!doorOpen && GetComponent<Animation>().IsPlaying("OpenDoor"))
		{
			doorOpen = true;
			GetComponent<AudioSource>().PlayOneShot(openSound, 1);
		}

		//KNOCK WHILE THE KNOCK ANIMATION PLAYS AND NOTHING ELSE IS SOUNDING
		if (GetComponent<Animation>().IsPlaying("DoorKnock") && !GetComponent<AudioSource>().isPlaying)
		{
			GetComponent<AudioSource>().PlayOneShot(knockSound, 1);
		}
	}
}
