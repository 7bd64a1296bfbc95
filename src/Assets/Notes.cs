using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Holds the pool of unread note texts (noteList) and a queue of notes waiting to be shown
/// (foundNotes). Update shows one queued note at a time, one every 7 seconds.
/// </summary>
public class Notes : MonoBehaviour {

	public List<string> noteList;
	public List<string> foundNotes;
	protected int selectedNote;
	public AudioClip[] droneSounds;
	public AudioClip pickupSound;
	public float timer;

	/// <summary>
	/// Nothing shown here sets i to anything but 0, so foundNotes[i] is always the oldest entry and
	/// notes show in the order they were queued.
	/// </summary>
	protected int i;

	void Update () 
	{
		//COUNT DOWN THE TIMER
		timer -= Time.deltaTime;

		//IF THE NOTE LIST ARRAY IS GREATER THAN 0 - THEN SHOW THE NOTE
		if(foundNotes.Count > 0)
		{
			//WHEN THE TIMER REACHES 0 - CALL THE FADE OUT FUNCTION
			if(timer < 0)
			{
				// The fade starts in the same frame as the text change, so the new text is what
				// fades in.
				StartCoroutine(ShowHideText());

				//SHOW THE CHOSEN NOTE, THEN REMOVE THE NOTE FROM THE LIST AND RESET TIMER
				gameObject.GetComponent<TextMesh>().text = foundNotes[i];

				// The note is dropped once shown, so the next timer expiry shows the next queued
				// note.
				foundNotes.RemoveAt(i);
				// This matches ShowHideText: the fade-out starts at 5 seconds and ends at 7, so
				// the next note begins just as this one has faded.
				timer = 7.0f;
			}
		}
		else
		{
			i = 0;
		}
	}

	/// <summary>
	/// The night title is queued before any note, so it is always shown first. GetInt returns 0 for
	/// a missing key, which adds only the general notes and titles the night "NIGHT 0".
	/// </summary>
	void Awake ()
	{
		//SHOW THE CURRENT NIGHT FOR THE PLAYER
		foundNotes.Add("NIGHT " + PlayerPrefs.GetInt("Nights"));

		//ADD 7 GENERIC NIGHT 1 NOTES
		if(PlayerPrefs.GetInt("Nights") == 1)
		{
			noteList.Add("Day 1...\nI went to sleep and I have no idea where I am...");
			noteList.Add("Day 2...\nI keep hearing noises at night...\nI am too scared to leave this room");
			noteList.Add("Day 3...\nStarting to see things in the dark...\nbut I'm not sure");
			noteList.Add("Day 4...\nIt's so cold at night...\nNeed to find more candles");
			noteList.Add("Day 5...\nI found a dead body today...\nIs this how it ends?");
			noteList.Add("Day 6...\nSomething saw me and chased me into this room...\nIt went away after I closed the door");
			noteList.Add("Day 7...\nI found a note today written in blood...\n'God help me...'");
		}
		//ADD 7 GENERIC NIGHT 2 NOTES
		if(PlayerPrefs.GetInt("Nights") == 2)
		{
			noteList.Add("Day 8...\nI found a girl stuck down here too...\nHer name is Mary");
			noteList.Add("Day 9...\nMary and I are still trapped...\nWe're very hungry");
			noteList.Add("Day 10...\nI woke up today and Mary was gone...");
			noteList.Add("Day 11...\nMary, if you find this...\nWait for me at the secret place");
			noteList.Add("Day 12...\nStill no sign of Mary...\nI'm starting to fear the worst");
			noteList.Add("Day 13...\nI think I heard a girl scream...\nIs that you Mary?");
			noteList.Add("Day 14...\nI found Mary in a room today...\nShe wasn't there earlier");
		}
		//ADD 7 GENERIC NIGHT 3 NOTES
		if(PlayerPrefs.GetInt("Nights") == 3)
		{
			noteList.Add("Day 15...\nMary is starting to get sick...\nWe must find a way out");
			noteList.Add("Day 16...\nMary was talking during the night...\nWho was she talking to?");
			noteList.Add("Day 17...\nMary isn't herself anymore...\nThis is not Mary");
			noteList.Add("Day 18...\nI killed her...\nI killed her...\nI killed her...");
			noteList.Add("Day 19...\nWhat is happening...\nAm I turning into one of them?");
			noteList.Add("Day 20...\nI will try that room tonight...\nWhat is in there?");
			noteList.Add("Day 21...\nThis cannot be real...\nIt's impossible");
		}
		//ADD 7 GENERIC NIGHT 4+ NOTES
		if(PlayerPrefs.GetInt("Nights") >= 4)
		{
			// Every night from 4 onward gets this same set.
			noteList.Add("Day 22...\nEach night gets darker...\nHow do I stop this!");
			noteList.Add("Day 23...\nThose paintings...\nThey look like Mary");
			noteList.Add("Day 24...\nI keep having visions...\nor nightmares");
			noteList.Add("Day 25...\nI can see a bright light...\nThat must be it!");
			noteList.Add("Day 26...\nIf someone finds this...\nI'm sorry");
			noteList.Add("Day 27...\nI will visit the light again...\nthis is my last chance");
			noteList.Add("Day 28...\n@$*&%^*$$£@*&$^$*&£^@...\n$&@%$*%@%&(%@%&!%*%!!");
		}

		//ADD 28 CREEPY NOTES
		noteList.Add("Every room feels alive... I hear it breathing");
		noteList.Add("There's something behind the door");
		noteList.Add("Death is only the beginning");
		noteList.Add("They can hear every foot step you make");
		noteList.Add("DIE");
		noteList.Add("No one can hear you scream down here");
		noteList.Add("Don't trust anyone you meet down here");
		noteList.Add("She's coming...");
		noteList.Add("Run... you have to get away");
		noteList.Add("You should not have come here");
		noteList.Add("You now belong to them...");
		noteList.Add("IT ENDS HERE");
		noteList.Add("WE WILL FIND YOU");
		noteList.Add("WE KNOW WHERE YOU SLEEP");
		noteList.Add("The darkness now has you");
		noteList.Add("Don't follow her to that room");
		noteList.Add("You need to get out");
		noteList.Add("She was one of us before...");
		noteList.Add("She controls them...");
		noteList.Add("No one ever leaves this place");
		noteList.Add("Don't let her find you");
		noteList.Add("HELP. ME.");
		noteList.Add("SAVE YOURSELF");
		noteList.Add("WAKE UP!");
		noteList.Add("You are never alone...");
		noteList.Add("...we are always watching");
		noteList.Add("I wouldn't look in the mirror...");
		noteList.Add("soscaredsoscaredsoscaredsoscared");
	}

	//THIS IS CALLED FROM PICKUP SCRIPT WHEN PLAYER PICKS UP A PAGE
	public void GenerateNote()
	{
		//IF THERE IS STILL 1 OR MORE NOTES - GET A RANDOM ONE
		if(noteList.Count > 0)
		{
			// The integer overload excludes the max, so the index is always 0 to Count - 1.
			selectedNote = Random.Range(0, noteList.Count);

			foundNotes.Add(noteList[selectedNote]);
			// A picked note is removed from the pool, so it cannot repeat in this scene.
			noteList.RemoveAt(selectedNote);
		}
		//IF THE NOTE LIST HAS NONE LEFT - SAY SO
		else
		{
			// This text is set at once instead of being queued, so it does not wait for the timer.
			StartCoroutine(ShowHideText());
			gameObject.GetComponent<TextMesh>().text = "just a blank page";
		}

	}

	//ALLOW THE NOTE TEXT TO FADE IN AND VISIBLE FOR 5 SECONDS THEN FADE OUT
	IEnumerator ShowHideText()
	{
		// The 2 second fade-in runs alongside the 5 second wait below.
		StartCoroutine(Fade.use.Alpha(GetComponent<Renderer>().material, 0, 1, 2.0f, EaseType.In));
		// droneSounds needs at least one clip. With none, the index is out of range.
		GetComponent<AudioSource>().PlayOneShot(droneSounds[Random.Range(0, droneSounds.Length)], 1.0f);
		yield return new WaitForSeconds(5);
		StartCoroutine(Fade.use.Alpha(GetComponent<Renderer>().material, 1, 0, 2.0f, EaseType.In));
	}
}
