/*
 * Drives a statue that moves only while it is not being watched. Each frame it measures its
 * distance to the Capsule and uses its own Camera, enabled within 20 units, to decide whether it
 * sees the player. It uses the main camera to decide whether the player sees its Border pieces. A
 * statue rolled as a dummy may collapse when both look at each other up close. Otherwise, once
 * armed by being seen, it may run at the player while unseen, deal 50 damage within 3 units, and
 * freeze with a shock sound when looked at again. Beyond 30 units a triggered statue returns to
 * its spawn pose and rerolls.
 */
using UnityEngine;

public class StatueAI : MonoBehaviour {

    protected GameObject theStatue;
    protected GameObject thePlayer;
    protected GameObject theSkeleton;
    protected GameObject theExit;

    protected RaycastHit hit;
    protected bool statueTrigger;
    public bool visible;
    public bool visible2;
    public AudioClip shock1;
    protected bool shockTrigger;
    protected float shockTimer;
    protected bool moved;
    protected float localStatueAngle;

    public bool visibleStatue;
    protected int randomAttack;
    protected int randomMove;
    public bool attacked;

    public LayerMask myLayerMask;

    protected float dist;
    protected int health;
    protected int attackDamage = 50;
    protected Vector3 spawnPos;
    protected Quaternion spawnRot;

    protected float randomSkeleton;
    public bool dummy;
    protected bool triggerDummy;

    void Start () 
    {
        // Random.Range(0, 3) gives 0, 1 or 2, so one statue in three is a dummy. The same roll is
        // repeated on reset.
        randomSkeleton = Mathf.Abs(Random.Range(0, 3));
        if (randomSkeleton == 0)
        {
            dummy = true;
        }

        else
        {
            dummy = false;
        }

        theStatue = this.transform.gameObject;
        thePlayer = GameObject.Find("Capsule");
        theExit = GameObject.Find("stepladder-fbx");
        // AIFollow chases the object named Player, while all distances here are measured to the
        // Capsule.
        theStatue.GetComponent<AIFollow>().target = GameObject.Find("Player").transform;
        spawnPos = this.transform.position;
        spawnRot = this.transform.rotation;
    }

    void Update () 
    {
        dist = Vector3.Distance(theStatue.transform.position, thePlayer.transform.position);

        if (dist < 20)
        {
            // The statue's Camera serves as the frustum for the test below and is switched off
            // beyond 20 units.
            theStatue.GetComponent<Camera>().enabled = true;

		   if (thePlayer.GetComponent<Renderer>().IsVisibleFrom(this.transform.GetComponent<Camera>()))
           {
               visibleStatue = true;
           }

		   else
           {
               visibleStatue = false;
           }
        }


        else
        {
            theStatue.GetComponent<Camera>().enabled = false;
            visibleStatue = false;
        }


		if (this.transform.FindChild("Border").GetComponent<Renderer>().IsVisibleFrom(Camera.main) || this.transform.FindChild("Border2").GetComponent<Renderer>().IsVisibleFrom(Camera.main))
        {
            visible = true;
            // The Border counts as seen only within 20 units, and the skeleton mesh is drawn only
            // then.
            if (dist < 20)
            {
                theStatue.transform.FindChild("skeletonFresh").transform.FindChild("skeleton").GetComponent<Renderer>().enabled = true;
            }
            else
            {
                visible = false;
                theStatue.transform.FindChild("skeletonFresh").transform.FindChild("skeleton").GetComponent<Renderer>().enabled = false;
            }
        }

        else
        {
            visible = false;
            theStatue.transform.FindChild("skeletonFresh").transform.FindChild("skeleton").GetComponent<Renderer>().enabled = false;
        }

		if (this.GetComponent<Renderer>().IsVisibleFrom(Camera.main))
        {
            visible2 = true;
        }

		else
        {
            visible2 = false;
        }

			// shockTimer runs down only while the Border is unseen, so the player must look away
			// before a new shock can play.
			if (visible == false)
            {
                shockTimer -= Time.deltaTime;
            }


            if (visibleStatue == true && visible == true && dummy == true && triggerDummy == false && dist < 6)
            {

                // There is a 1-in-100 chance per frame, about 1.7 seconds on average at 60 frames
                // per second, before the dummy falls. triggerDummy then stops further rolls, and
                // the controller and Border collider stay off until the reset.
                randomMove = Mathf.Abs(Random.Range(0, 100));

                if (randomMove == 1)
                {
                    triggerDummy = true;
                    this.transform.GetComponent<CharacterController>().enabled = false;
                    this.transform.FindChild("Border").GetComponent<Collider>().enabled = false;
                    this.transform.FindChild("skeletonFresh").transform.GetComponent<Animation>().Play("die");
                    this.GetComponent<AudioSource>().Play();

                }
            }


            if (visibleStatue == true && dummy == false)

            {

                health = thePlayer.transform.parent.GetComponent<PlayerHealth>().health;


                // Being seen once while the player still has health arms the statue. It stays
                // armed until the reset beyond 30 units.
                if (health > 0 && visible == true)
                {
                    statueTrigger = true;
                }


                if (visibleStatue == true && statueTrigger == true && visible == false)
                {
                    // While the statue is armed and unwatched, each frame has a 1-in-20 chance to
                    // start moving. Each success also rerolls randomAttack in the range 0–4.
                    randomMove = Mathf.Abs(Random.Range(0, 20));


                    if (randomMove == 1)
                    {
                        theStatue.GetComponent<AIFollow>().canSearch = true;
                        theStatue.GetComponent<AIFollow>().Repath();
                        theStatue.GetComponent<AIFollow>().canMove = true;
                        moved = true;
                        this.transform.FindChild("skeletonFresh").transform.GetComponent<Animation>().enabled = true;
                        this.transform.FindChild("skeletonFresh").transform.GetComponent<Animation>().Play("run");
                        randomAttack = Mathf.Abs(Random.Range(0, 5));
                    }
                    else
                    {
                        theStatue.GetComponent<AIFollow>().canSearch = false;
                    }

                    // randomAttack keeps its value between frames, so after a roll of 1, every
                    // later frame within 3 units can land the hit. The hit lands only once, until
                    // the next shock or reset clears attacked.
                    if (randomAttack == 1 && attacked == false && dist < 3 && theExit.GetComponent<EndGame>().EndStatus == false && health > 0)
                    {
                        thePlayer.transform.parent.GetComponent<PlayerHealth>().Attack(attackDamage);
                        attacked = true;
                    }

                }

            }
			if (shockTimer <= 0)
            {
                shockTrigger = false;
            }


            // Being looked at after moving freezes the statue: the animation and AIFollow movement
            // stop even when no sound is due.
            if (statueTrigger == true && visible == true && moved == true)
            {

                if (shockTrigger == false && GetComponent<AudioSource>().isPlaying == false && visible2 == true)
                {
                  
                    // Within 3 units the AudioSource's own clip plays; from 3 to 10 units shock1
                    // plays; beyond 10 units nothing plays. The flags below are reset in every
                    // case.
                    if (dist <= 3)
                    {
						
                        GetComponent<AudioSource>().Play();
                    }
						
                    else if (dist > 3 && dist <= 10)
                    {
						
                        GetComponent<AudioSource>().PlayOneShot(shock1, 1.0f);
                    }
                    shockTrigger = true;
                    moved = false;
                    // 0.1 seconds of unwatched time must pass before shockTrigger clears again.
                    shockTimer = 0.1f;
                    attacked = false;
                }

                this.transform.FindChild("skeletonFresh").transform.GetComponent<Animation>().enabled = false;
                theStatue.GetComponent<AIFollow>().canMove = false;
            }

            if (dist > 30)
            {
                // Only statues that were armed or that collapsed are reset. The
                // CharacterController and Border collider come back on for a dummy that fell.
                if (statueTrigger == true || triggerDummy == true)
                {
                    this.transform.position = spawnPos;
                    this.transform.rotation = spawnRot;
                    this.transform.FindChild("skeletonFresh").transform.GetComponent<Animation>().enabled = true;
                    this.transform.FindChild("skeletonFresh").transform.GetComponent<Animation>().Play("Stand");
                    moved = false;
                    attacked = false;
                    shockTrigger = false;
                    statueTrigger = false;
                    triggerDummy = false;

                    randomSkeleton = Mathf.Abs(Random.Range(0, 3));
                    if (randomSkeleton == 0)
                    {
                        dummy = true;
                    }

                    else
                    {
                        dummy = false;
                    }

                    this.transform.GetComponent<CharacterController>().enabled = true;
                    this.transform.FindChild("Border").GetComponent<Collider>().enabled = true;
                }
            }


    }
}
