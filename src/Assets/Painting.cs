using UnityEngine;

/// <summary>
/// From night 3 on, a painting that the player keeps in sight within 4 meters for 5 seconds opens
/// its eye and attacks the player once.
/// </summary>
public class Painting : MonoBehaviour {

	public Texture open;
	public Texture closed;
	public Texture open2;
	public Texture closed2;
	protected GameObject thePlayer;
	protected int health;
	protected RaycastHit hit;
	protected float dist;
	protected float timer;
	public AudioClip shock;
	protected bool shockTrigger;
	protected int randomPainting;

	/// <summary>
	/// This equals PlayerHealth's starting health of 100, so from full health the hit kills. Attack
	/// ignores it while its own cooldown is running.
	/// </summary>
	protected int attackDamage = 100;

	void Awake ()
	{
		// The integer overload gives 0 or 1. It is chosen in Awake so that Start and Update agree
		// on the variant.
		randomPainting = Random.Range(0, 2);
	}

	void Start () 
	{
		if(randomPainting == 0)
		{
			transform.FindChild("Image").GetComponent<Renderer>().material.mainTexture = closed;
		}
		else
		{
			transform.FindChild("Image").GetComponent<Renderer>().material.mainTexture = closed2;
		}
		// PlayerHealth is read from this object's parent. The tilt below uses the integer
		// overload, so it is a whole degree from -11 to 10.
		thePlayer = GameObject.Find("Capsule");

		//RANDOMLY TILT THE PAINTING ON THE X AXIS
		transform.localEulerAngles = new Vector3(Random.Range(-11, 11), transform.localEulerAngles.y, transform.localEulerAngles.z);
	}

	void Update ()
	{
		//ENABLE PAINTINGS WHEN NIGHT 3+
		if(PlayerPrefs.GetInt("Nights") >= 3)
		{
			//PLAY AMBIENT SOUND EITHER PAINTING 1 OR 2
			if(randomPainting == 0)
			{
				// Variant 0 plays its ambience on its own AudioSource. Variant 1 plays it on the
				// child "Painting2".
				if(!GetComponent<AudioSource>().isPlaying)
				{
					GetComponent<AudioSource>().Play();
				}
			}
			else
			{
				if(!transform.FindChild("Painting2").GetComponent<AudioSource>().isPlaying)
				{
					transform.FindChild("Painting2").GetComponent<AudioSource>().Play();
				}
			}
			//CHECK PLAYER HEALTH
			health = thePlayer.transform.parent.GetComponent<PlayerHealth>().health;

			//CHECK IF PAINTING IS VISIBLE TO PLAYER
			if (Physics.Linecast (transform.position, thePlayer.transform.position, out hit) && health > 0)
			{
				//IF PAINTING IS IN VIEW OF PLAYER AND IS VISIBLE
				if (hit.collider.gameObject.name == "Player" && transform.GetComponent<Renderer>().IsVisibleFrom(Camera.main))
				{
					// Only reached when the first collider on the line to the player is named
					// "Player" and the player is still alive.
					dist = Vector3.Distance(transform.position, thePlayer.transform.position);

					//IF WITHIN 4 METERS, PLAY AUDIO TO GRAB ATTENTION
					if(dist < 4)
					{
						if(!transform.FindChild("Image").GetComponent<AudioSource>().isPlaying)
						{
							transform.FindChild("Image").GetComponent<AudioSource>().Play();
						}

						//INCREASE VOLUME UP IF WITHIN 4 METERS - THEN SHOW THE EYE AFTER 5 SECONDS OF BEING LOOKED AT
						transform.FindChild("Image").GetComponent<AudioSource>().volume += 0.05f * Time.deltaTime;
						// Any frame out of range or out of sight resets timer to 0, so the 5
						// seconds must be unbroken.
						if(timer < 5)
						{
							timer += Time.deltaTime;
						}
						else
						{
							//OPEN THE PAINTING OPEN THE EYE APPEARS
							if(randomPainting == 0)
							{
								// Nothing shown sets the closed texture back, so an opened
								// painting stays open.
								transform.FindChild("Image").GetComponent<Renderer>().material.mainTexture = open;
							}
							else
							{
								transform.FindChild("Image").GetComponent<Renderer>().material.mainTexture = open2;
							}

							//ACTIVATE SHOCK IF TRIGGER IS DISABLED
							if (!shockTrigger)
							{
								//GET RID OF DRONE SOUND AS IT OVERWRITES PAIN OTHERWISE
								GetComponent<AudioSource>().Stop();

								//PLAY THE SHOCKING SOUND AND ATTACK THE PLAYER
								GetComponent<AudioSource>().PlayOneShot(shock, 1.0f);
								// shockTrigger is set even if Attack skips the hit, so each
								// painting tries to hit only once.
								thePlayer.transform.parent.GetComponent<PlayerHealth>().Attack(attackDamage);

								//DISABLE SHOCK SO IT DOES NOT RERUN
								shockTrigger = true;
							}
						}
					}
					//IF FURTHER AWAY - RESET TIMMER AND START TO FADE THE SOUND OF PAINTING OUT
					else
					{
						timer = 0;

						//FADE AUDIO OUT SLOWLY
						if(transform.FindChild("Image").GetComponent<AudioSource>().volume > 0)
						{
							// Volume rises at 0.05 per second when close and falls at 0.1 per
							// second, so a full volume of 1 takes 10 seconds to fade.
							transform.FindChild("Image").GetComponent<AudioSource>().volume -= 0.1f * Time.deltaTime;
						}
						else
						{
							transform.FindChild("Image").GetComponent<AudioSource>().volume = 0;
						}
					}
				}
				//IF PAINTING IS NOT SEEN BY PLAYER - RESET TIMER AND START TO FADE THE SOUND OF PAINTING OUT
				else
				{
					timer = 0;

					//FADE AUDIO OUT SLOWLY
					if(transform.FindChild("Image").GetComponent<AudioSource>().volume > 0)
					{
						transform.FindChild("Image").GetComponent<AudioSource>().volume -= 0.1f * Time.deltaTime;
					}
					else
					{
						transform.FindChild("Image").GetComponent<AudioSource>().volume = 0;
						// The sound stops only when the painting is out of sight. Out of range but
						// seen, it keeps playing at volume 0.
						transform.FindChild("Image").GetComponent<AudioSource>().Stop();
					}
				}
			}
		}
	}
}
