using UnityEngine;

/// <summary>
/// A collectable whose behavior depends on its collider's name: artifact, candle, gold bar, paper
/// or empty.
/// </summary>
public class Pickup : MonoBehaviour {

	protected GameObject thePlayer;
	protected GameObject theLight;
	protected float dist;
	protected float speed = 4;

	public AudioClip pickupSound;
	public GameObject notes;

	/// <summary>
	/// These are static, so they outlive scene loads. PlayerHealth zeroes the found counts before
	/// reloading or leaving.
	/// </summary>
	public static int goldFound, candlesFound, notesFound, artifactsFound;
	private ItemsTotal itemsTotal;
	public static int goldTotal, candlesTotal, notesTotal;

	protected GameObject artifact;
	protected GameObject ladder;
	protected bool picked;

	
	void Start () 
	{
		//GET PLAYER AND LIGHT AND NOTES GAMEOBJECTS
		thePlayer = GameObject.Find("Capsule");
		theLight = GameObject.Find("Light");
		notes = GameObject.Find("Notes");

		//GET ARTIFACT/ITEM SPAWN
		artifact = GameObject.Find("Artifact");

		//LADDER FOR ARTIFACT PICK UP
		ladder = GameObject.Find("stepladder-fbx");

		//DECIDE IF WE SHOULD COMPENSATE FOR ARTIFACT OR LADDER BEING ON TOP OF PICKUPS
		itemsTotal = GameObject.Find("Game Manager").GetComponent<ItemsTotal>();

		// Exact float equality on x and z means only an item placed exactly at the chosen artifact
		// spawn is removed. Spawns under "Big_box_Prefab" and the artifact itself are kept.
		if (transform.position.x == Artifact.selectedItemSpawn.transform.position.x)
		{
			if (transform.position.z == Artifact.selectedItemSpawn.transform.position.z && Artifact.selectedItemSpawn.transform.parent.parent.gameObject.name != "Big_box_Prefab" && GetComponent<Collider>().name != "lavendar diamond")
			{
				//IF ARTIFACT SPAWN AND OBJECT SPAWN ARE SAME - DELETE THAT OBJECT
				
				//UPDATE TOTALS AFTER DELETION
				if(GetComponent<Collider>().name == "Paper")
				{
					// The totals are lowered so they count only the items that remain.
					itemsTotal.notes --;
				}
				if(GetComponent<Collider>().name == "Goldbar")
				{
					itemsTotal.gold --;
				}
				if(GetComponent<Collider>().name == "Candle")
				{
					itemsTotal.candles --;
				}
				
				// Destroy takes effect at the end of the frame, so the totals below are still
				// copied by this object.
				Destroy(transform.gameObject);
			}
		}
		//UPDATE THE GLOBAL STATIC PICKUP NAMES FROM ITEM TOTALS CLASS
		goldTotal = itemsTotal.gold;
		candlesTotal = itemsTotal.candles;
		notesTotal = itemsTotal.notes;
	}

	void Update () 
	{
		//IF PICKUP CAN BE SEEN BY PLAYER
		if(transform.FindChild("Border").GetComponent<Renderer>().IsVisibleFrom(Camera.main))
		{
			//GET DISTANCE BETWEEN ITEM AND PLAYER
			dist = Vector3.Distance (transform.position, thePlayer.transform.position);

			//MAKE THE PICKUPS VISIBLE WHEN WITHIN 20 METERS OF PLAYER
			if(dist < 20)
			{ 
				// Once on, the renderer is only turned off again when "Border" leaves view.
				transform.GetComponent<Renderer>().enabled = true;
			}

			//WHEN IN 3 METERS OF ITEM PULLS ITEM CLOSER TO PLAYER
			if (dist < 3)
			{
				//ENABLE THE COLLIDER WITHIN RANGE
				if (!picked)
				{
					// picked stops the collider from coming back during the 0.5 second destroy
					// delay, which would trigger the pickup twice.
					transform.GetComponent<Collider>().enabled = true;
				}
				
				// At speed 4 and 60 fps the item covers about 6.7% of the remaining gap each
				// frame, toward a point 1 unit above the player.
				transform.position = Vector3.Lerp (transform.position, new Vector3(thePlayer.transform.position.x, thePlayer.transform.position.y + 1, thePlayer.transform.position.z), speed * Time.deltaTime);
				transform.localEulerAngles = Vector3.Lerp (transform.localEulerAngles, new Vector3(transform.localEulerAngles.x + Random.Range(0f, 50f), transform.localEulerAngles.y + Random.Range(0f, 50f), transform.localEulerAngles.z + Random.Range(0f, 50f)), speed * Time.deltaTime);
			}
		}
		//DISABLE THE ITEM AND THE COLLIDER IF NOT IN VIEW TO WASTE LESS RESOURCES
		else
		{
			transform.GetComponent<Collider>().enabled = false;
			transform.GetComponent<Renderer>().enabled = false;
		}
	}

	/// <summary>
	/// Any collider entering triggers this. The branch depends on this object's name, not on item.
	/// </summary>
	void OnTriggerEnter (Collider item)
	{
		//IF ARTIFACT
		if(transform.GetComponent<Collider>().name == "lavendar diamond")
		{
			//CANCEL OUT SOME THINGS
			picked = true;
			transform.GetComponent<Collider>().enabled = false;
			transform.FindChild("Border").GetComponent<Collider>().enabled = false;
			transform.parent.GetComponent<AudioSource>().Play();

			//KILL OBJECT AFTER X SECONDS
			Destroy(transform.gameObject, 0.5f);

			//UNLOCK THE LADDER
			artifactsFound ++;
			// Collecting the artifact unlocks the ladder exit and sets the ghost timer to 10 below
			// ghostRandom.
			ladder.GetComponent<EndGame>().locked = false;

			//MAKE THE GHOSTS SPAWN SOONER
			GameObject.Find("Ghost Group").GetComponent<SpawnTimer>().ghostTimer = GameObject.Find("Ghost Group").GetComponent<SpawnTimer>().ghostRandom - 10;
		}
		//IF CANDLE
		if(transform.GetComponent<Collider>().name == "Candle")
		{
			//CANCEL OUT SOME THINGS
			picked = true;
			transform.GetComponent<Collider>().enabled = false;
			transform.FindChild("Border").GetComponent<Collider>().enabled = false;
			GetComponent<AudioSource>().PlayOneShot(pickupSound, 1.0f);

			//ADD CANDLE TO AMOUNT LIGHTING UP
			theLight.GetComponent<Candle>().candleCount ++;

			//KILL OBJECT AFTER X SECONDS
			Destroy(transform.gameObject, 0.5f);
			candlesFound ++;
		}
		//IF GOLD BAR
		if(transform.GetComponent<Collider>().name == "Goldbar")
		{
			//CANCEL OUT SOME THINGS
			picked = true;
			transform.GetComponent<Collider>().enabled = false;
			transform.FindChild("Border").GetComponent<Collider>().enabled = false;
			GetComponent<AudioSource>().PlayOneShot(pickupSound, 1.0f);

			//KILL OBJECT AFTER X SECONDS
			Destroy(transform.gameObject, 0.5f);
			goldFound ++;
		}
		//IF NOTE/PAPER/POST IT
		if(transform.GetComponent<Collider>().name == "Paper")
		{
			//CANCEL OUT SOME THINGS
			picked = true;
			transform.GetComponent<Collider>().enabled = false;
			transform.FindChild("Border").GetComponent<Collider>().enabled = false;
			GetComponent<AudioSource>().PlayOneShot(pickupSound, 1.0f);

			//CREATE ANOTHER NOTE TEXT
			notes.GetComponent<Notes>().GenerateNote();

			//KILL OBJECT AFTER X SECONDS
			Destroy(transform.gameObject, 0.5f);
			notesFound ++;
		}

		// Empty items are removed at once, with no sound and no count.
		if(transform.GetComponent<Collider>().name == "Empty(Clone)")
		{
			//CANCEL OUT SOME THINGS
			picked = true;
			transform.GetComponent<Collider>().enabled = false;
			transform.FindChild("Border").GetComponent<Collider>().enabled = false;

			//KILL OBJECT
			Destroy(transform.gameObject);
		}
	}
}
