using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using ChartboostSDK;

/// <summary>
/// Tracks player health, damage cooldown, regeneration, death and the game-over menu with its
/// retry-by-video option.
/// </summary>
public class PlayerHealth : MonoBehaviour 
{
	public AudioClip pain;
	public AudioClip death;
	public int health = 100;
	protected float timer;
	public int damage;
	protected GameObject theCamera;
	protected GameObject theGhost;

	protected GameObject theExit;
	private TakeDamage takeDamage;
	public bool dead;
	public GUIStyle goldBar;
	public float healthTimer;

	public Texture2D danger;
	public float alpha;

	public int deathCount;

    protected int tempNight;
	protected bool advertReady;
	protected bool showOnce;

	void Start () 
	{
		theCamera = GameObject.Find("Main Camera");
		theGhost = GameObject.Find("Ghost");
		theExit = GameObject.Find("stepladder-fbx");
		deathCount = PlayerPrefs.GetInt("deaths");
	}

	void Update () 
	{
		//INCREASE AUDIO VOLUME TO 100%
		if (AudioListener.volume < 1 && !dead && !theExit.GetComponent<EndGame>().EndStatus)
		{
			// The volume rises by 1 per second, so from 0 it is full after 1 second. This stops
			// once the player is dead or the game has ended.
			AudioListener.volume += (Time.deltaTime);
		}
		else if(!dead && !theExit.GetComponent<EndGame>().EndStatus)
		{
			AudioListener.volume = 1;
		} 


		//DECREASE PAIN SOUND TIMER
		timer -= Time.deltaTime;


		//IF DEAD - TURN OFF AUDIO SLOWLY
		if (dead)
		{
			// The volume drops by 0.1 per second, so from 1 the game-over menu appears after about
			// 10 seconds.
			AudioListener.volume -= (Time.deltaTime / 10);
		}

		//UPDATE GAME OVER MENU WHEN ADVERT READY
		advertReady = Advertisement.IsReady("rewardedVideo");

		// This block runs every frame after the volume reaches 0. showOnce limits the interstitial
		// to one showing.
		if(dead && AudioListener.volume <= 0)
		{
			if(!showOnce)
			{
				//SHOW A CHARTBOOST ADVERT
				showOnce = true;
				Chartboost.showInterstitial(CBLocation.GameOver);
			}
			//LOOP THROUGH GAMEOBJECTS ON THE DEATH SCREEN AND ACTIVATE THEM ONCE DEAD
			foreach(Transform t in GameObject.Find("Game Over").transform)
			{
				//ENABLE ALL OBJECTS IF AN ADVERT IS READY TO PLAY - UNITY ADVERTISEMENT
				if(Advertisement.IsReady())
				{
					// This checks the default placement, while the text below checks
					// "rewardedVideo", so the two can disagree.
					t.gameObject.SetActive(true);
				}
				//DISABLE RETRY IF NO ADVERT IS READY
				else if(t.name == "Retry")
				{
					// Retry is hidden because retryNight does nothing without a ready video.
					t.gameObject.SetActive(false);
				}
				//ENABLE THE OTHER TWO IF NO ADV
				else
				{
					t.gameObject.SetActive(true);
				}
			}

			//DISABLE DEATH SCRIPT
			Camera.main.GetComponent<Death>().enabled = false;

			//CHANGE USER TEXT IF ADVERT IS READY TO PLAY
			if (advertReady)
			{

				GameObject.Find("Game Over").transform.FindChild("Text").GetComponent<Text>().text = "You Have Died\nDo You Want To Retry Night " + tempNight + "?";
				GameObject.Find("Game Over").transform.FindChild("Retry").transform.FindChild("Text").GetComponent<Text>().text = "Retry Night " + tempNight + "\n(Watch Video Ad)";
			}
			//DIFFERENT TEXT IF NO ADVERT READY
			else
			{
				GameObject.Find("Game Over").transform.FindChild("Text").GetComponent<Text>().text = "You Have Died";
            }
		}
		//COUNT DOWN HEALTH REGEN COUNT DOWN TIMER
		if (healthTimer > 0)
		{
			healthTimer -= Time.deltaTime;
		}

		//HEAL OVER TIME (SLOWLY) WHEN ATTACK TIMER FINISHED
		if (health < 100 && !dead && healthTimer <= 0)
		{
			// One point per frame, so regeneration depends on frame rate. At 60 fps, going from 50
			// to 100 takes under a second once 10 seconds pass without a hit.
			health ++;
		}
	}

    //CALLED WHEN RETRYING NIGHT
    public void retryNight()
    {
		//SHOW A UNITY AD IF ONE IS ALREADY RECIEVED - ON COMPLETE (CALLBACK) LAUNCH SAME NIGHT WITH RESETS
		if (Advertisement.IsReady("rewardedVideo"))
		{
			Advertisement.Show("rewardedVideo", new ShowOptions
			{
				resultCallback = result =>
				{
					// Only a finished video restores the night. A skipped or failed video leaves
					// Nights at 1.
					if(result == ShowResult.Finished)
					{
						// Death overwrote Nights with 1, so the saved night is put back before the
						// reload.
						PlayerPrefs.SetInt("Nights", tempNight);
						ReloadLevel();
					}
				}
			});
		}
		else
		{
			Debug.Log("AD NOT READY - OFFLINE?");
		}
    }

	//QUIT BUTTON TO RETURN TO MAIN MENU (PRELOADER)
	public void quitGame()
    {
        QuitToMenu();
	}

	//ATTACK THE PLAYER IF A TRIGGER IS PRESSED - HEALTH SET IN THE TRIGGER NOT HERE
	public void Attack(int damage)
	{
		//TO PREVENT INSTANT KILLING
		if (timer < 0)
		{
			//DECREASE HEALTH
			health -= damage;

			//ALLOW CAMERA TO SHAKE SLIGHTLY
			theCamera.GetComponent<Shake>().shake = 0.5f;

			//IF OVER 0% THEN FLASH SCREEN
			if (health > 0 && !dead)
			{
				theCamera.GetComponent<TakeDamage>().fadeIn();

				//PLAY PAIN SOUND
				AudioSource.PlayClipAtPoint(pain, Camera.main.transform.position);

				//TIMER BETWEEN ATTACK EVENTS
				timer = 3;
				// Only a hit that does not kill starts the 3 second hit cooldown and the 10 second
				// delay before regeneration.
				healthTimer = 10;
			}
			//IF DEAD TURN VIGNETTE ON
			else if(health <= 0)
			{
				//STOP MOVING UNTIL OPTION TO RESTART
				dead = true;

                //TEMP STORE OF NIGHT IN CASE THE PLAYR RETRIES
                tempNight = PlayerPrefs.GetInt("Nights");
				// Nights is reset at death, so quitting starts again from night 1. tempNight keeps
				// the old night for a retry.
				PlayerPrefs.SetInt("Nights", 1);

				//KILL THE DAMAGE LIMITER
				health = 0;

				//SAVE DEATH COUNT FOR ACV
				deathCount ++;
				PlayerPrefs.SetInt("deaths", deathCount);

				theCamera.GetComponent<TakeDamage>().fadeIn();
				theCamera.GetComponent<Death>().fadeOut();
				AudioSource.PlayClipAtPoint(death, Camera.main.transform.position);
			}
		}
	}

	void OnGUI ()
	{
		//ADDS ARTIFACT TEXT IF PLAYED TRUN ON BIG WHITE BOX TO SAY ARTIFACT FOUND
		//ONLY IF PLAYER HAS NOT LIT UP THE MAP
		if(!RandomScare.inProgress && !dead)
		{
			if(!MapCam.theMap && Pickup.artifactsFound > 0)
			{
				GUI.Box(new Rect(Screen.width /2 - 50, 20, 100, 70), "Artifact Found\nFind The Exit", goldBar);
			}
			//ADD THE DANGER FILTER TO SCREEN IF HEALTH DROPS BELOW 100
			Color temp = GUI.color;
			if(health < 100)
			{
				// This works out to 20 / health: 50 gives 0.4 and 20 gives 1.0.
				temp.a = 2f / (health / 10f);
			}
			else
			{
				temp.a = 0;
			}
			GUI.color = temp;
			// A lower depth draws in front, so the filter covers other OnGUI elements with a
			// higher depth.
			GUI.depth = -500;
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), danger);
		}
	}

    //RELOADS THE CURRENT LEVEL WITH THE COUNTS RESET
    void ReloadLevel()
    {
		//START GAME WITH DEFAULT ARTIFACT COUNT ETC
		Pickup.goldFound = 0;
		Pickup.candlesFound = 0;
		Pickup.notesFound = 0;
		Pickup.artifactsFound = 0;
        // The found counters are static and would otherwise carry into the reloaded scene.
        Application.LoadLevel(Application.loadedLevelName);
    }

	void QuitToMenu()
	{
		//START GAME WITH DEFAULT ARTIFACT COUNT ETC
		Pickup.goldFound = 0;
		Pickup.candlesFound = 0;
		Pickup.notesFound = 0;
		Pickup.artifactsFound = 0;
		Application.LoadLevel(0);
	}
}
