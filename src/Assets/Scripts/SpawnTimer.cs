/*
 * Shows and hides this object's children on a timer. Awake picks the range for the hidden delay
 * from the saved "Nights" value. In Update, once the random delay has passed and
 * Candle.candleToggle is false, the children are activated, the Ghost Capsule is respawned and
 * repathed, and the state is published through the static ghostActive. After 60–90 seconds they
 * are hidden again, but only once GhostAI_old.volTimer is 0 and the Ghost Capsule's renderer is
 * outside the main camera's frustum.
 */
using UnityEngine;

public class SpawnTimer : MonoBehaviour {

    protected GameObject theGhostObject;
    protected GameObject theGhost;

    public float ghostTimer;
    public float ghostRandom;
    public static bool ghostActive;

    protected float minLife;
    protected float maxLife;

    void Awake()
    {
        // This sets the hidden delay range in seconds: 90–120 on night 1, down to 30–40 on night 7
        // and later. A night value not matched here leaves both at 0, so the children appear as
        // soon as the candle condition allows.
        if (PlayerPrefs.GetInt("Nights") == 1)
        {
            minLife = 90;
            maxLife = 120;
        }

        if (PlayerPrefs.GetInt("Nights") == 2)
        {
            minLife = 60;
            maxLife = 90;
        }

        if (PlayerPrefs.GetInt("Nights") == 3)
        {
            minLife = 40;
            maxLife = 80;
        }

        if (PlayerPrefs.GetInt("Nights") == 4)
        {
            minLife = 40;
            maxLife = 70;
        }

        if (PlayerPrefs.GetInt("Nights") == 5)
        {
            minLife = 40;
            maxLife = 60;
        }

        if (PlayerPrefs.GetInt("Nights") == 6)
        {
            minLife = 40;
            maxLife = 50;
        }

        if (PlayerPrefs.GetInt("Nights") >= 7)
        {
            minLife = 30;
            maxLife = 40;
        }
    }
	// Use this for initialization
	void Start () {
        theGhostObject = GameObject.Find("Ghost");       
        theGhost = GameObject.Find("Ghost Capsule");

        ghostRandom = Random.Range(minLife, maxLife);

        foreach (Transform child in transform)
        {
            child.gameObject.SetActive(false);
            ghostActive = false;
        }
	}
	
	// Update is called once per frame
	void Update () {
        ghostTimer += Time.deltaTime;

        if (ghostTimer >= ghostRandom && ghostActive == false && Candle.candleToggle == false)
        {
            // The respawn, repath and timer reset sit inside the child loop, so they repeat once
            // per child. ghostRandom then holds the 60–90 second shown time.
            foreach (Transform child in transform)
            {
                child.gameObject.SetActive(true);
                theGhost.GetComponent<EnemySpawn>().RespawnIt();
                theGhost.GetComponent<AIFollow>().Repath();
                ghostActive = true;
                ghostTimer = 0f;
                ghostRandom = Random.Range(60f, 90f);
            }
        }

        else if (ghostTimer >= ghostRandom && ghostActive == true && theGhostObject.GetComponent<GhostAI_old>().volTimer == 0 && theGhost.GetComponent<Renderer>().IsVisibleFrom(Camera.main)== false)
        {
            foreach (Transform child in transform)
            {
                child.gameObject.SetActive(false);
                theGhostObject.GetComponent<GhostAI_old>().randomMoveSelected = false;
                ghostActive = false;
                ghostTimer = 0f;
                ghostRandom = Random.Range(minLife,maxLife);
            }

        }
	}
}
