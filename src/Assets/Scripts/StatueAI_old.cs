/*
 * Statue logic with no distance gating, dummy roll or spawn reset. Nothing happens until the
 * player is inside the statue's Camera frustum and a Linecast on myLayerMask first hits the object
 * named Player. While both hold, the statue arms when seen, may move and deal 50 damage while
 * unseen, and freezes with a shock sound when looked at again.
 */
using UnityEngine;

public class StatueAI_old : MonoBehaviour {

    protected GameObject theStatue;
    protected GameObject thePlayer;
    protected GameObject theSkeleton;
    protected GameObject theCamera;
    protected GameObject theExit;

    protected RaycastHit hit;
    protected bool statueTrigger;
    public bool visible;
    public bool visible2;
    public AudioClip shock1;
    protected float timer;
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

	// Use this for initialization
	void Start () {
        theStatue = this.transform.gameObject;
        thePlayer = GameObject.Find("Capsule");
        theCamera = GameObject.Find("Main Camera");
        theExit = GameObject.Find("stepladder-fbx");
        theStatue.GetComponent<AIFollow>().target = GameObject.Find("Player").transform;
	}
	
	// Update is called once per frame
	void Update () {
        health = thePlayer.transform.parent.GetComponent<PlayerHealth>().health;


        // The statue's Camera is never disabled here, so this frustum test runs at any distance.
        if (thePlayer.GetComponent<Renderer>().IsVisibleFrom(this.transform.GetComponent<Camera>()))
        {
            visibleStatue = true;
        }

        else
        {
            visibleStatue = false;
        }

        if (this.transform.FindChild("Border").GetComponent<Renderer>().IsVisibleFrom(Camera.main))
        {
            visible = true;
        }

        else
        {
            visible = false;
        }

        if (this.GetComponent<Renderer>().IsVisibleFrom(Camera.main))
        {
            visible2 = true;
        }

        else
        {
            visible2 = false;
        }


            timer += Time.deltaTime;

            if (visible == false)
            {
                shockTimer -= Time.deltaTime;
            }


            if (visibleStatue == true)
            {
                Debug.DrawLine(this.transform.position, thePlayer.transform.position, Color.yellow);

                // Linecast reports the first collider on myLayerMask between the statue and the
                // Capsule. The branches below need that collider's object to be named Player, so
                // anything on that mask in between blocks them. Health must also be above 0.
                if (Physics.Linecast(this.transform.position, thePlayer.transform.position, out hit, myLayerMask) && health > 0)
                {

                    if (hit.collider.gameObject.name == "Player" && visible == true)
                    {
                        statueTrigger = true;
                        timer = 0;
                    }


                    if (hit.collider.gameObject.name == "Player" && visibleStatue == true && statueTrigger == true && visible == false)
                    {
                        // dist is refreshed only here, so the shock sound below uses the distance
                        // from the last frame this branch ran, or 0 before that.
                        dist = Vector3.Distance(theStatue.transform.position, thePlayer.transform.position);
                        // There is a 1-in-20 chance per frame to start moving, and each success
                        // rerolls randomAttack in the range 0–4. An attack needs a roll of 1, a
                        // distance under 3 and EndGame.EndStatus false.
                        randomMove = Mathf.Abs(Random.Range(0, 20));
                        

                        if (randomMove == 1)
                        {
                            theStatue.GetComponent<AIFollow>().canSearch = true;
                            theStatue.GetComponent<AIFollow>().Repath();
                            theStatue.GetComponent<AIFollow>().canMove = true;
                            moved = true;
                            this.transform.FindChild("skeletonFresh").transform.GetComponent<Animation>().enabled = true;
                            this.transform.FindChild("skeletonFresh").transform.GetComponent<Animation>().Play("run");
                            randomAttack = Mathf.Abs(Random.Range(0,5));
                        }
                        else
                        {
                            theStatue.GetComponent<AIFollow>().canSearch = false;
                        }

                        if (randomAttack == 1 && attacked == false && dist < 3 && theExit.GetComponent<EndGame>().EndStatus == false)
                        {
                            thePlayer.transform.parent.GetComponent<PlayerHealth>().Attack(attackDamage);
                            attacked = true;
                        }

                    }

                    // This check runs only while the line of sight holds, so freezing when looked
                    // at also requires the statue to see the player.
                    if (shockTimer <= 0)
                    {
                        shockTrigger = false;
                    }


                    if (statueTrigger == true && visible == true && moved == true)
                    {
                     
                        if (shockTrigger == false && GetComponent<AudioSource>().isPlaying == false && visible2==true)
                        {
                            // Up to 3 units the AudioSource's clip plays, and anything farther
                            // plays shock1. Another shock then needs 0.2 seconds of unwatched
                            // time.
                            if (dist <= 3)
                            {
                                GetComponent<AudioSource>().Play();
                            }
                            else
                            {
                                GetComponent<AudioSource>().PlayOneShot(shock1, 1.0f);
                            }
                            shockTrigger = true;
                            moved = false;
                            shockTimer = 0.2f;
                            attacked = false;
                        }

                        // Movement and animation stop on every frame that the player looks at an
                        // armed statue which has moved.
                        this.transform.FindChild("skeletonFresh").transform.GetComponent<Animation>().enabled = false;
                        theStatue.GetComponent<AIFollow>().canMove = false;

                    }
                }
            }
            
            
    }
}
