/*
 * On Start this object moves to the position and rotation of a random Respawn-tagged object, and
 * again whenever RespawnIt is called.
 */
using UnityEngine;

public class Respawn : MonoBehaviour {

    public GameObject[] respawnPoints;
    public AudioClip respawnSound;

    void Awake()
    {
       
    }
	// Use this for initialization
	void Start () {
        respawnPoints = GameObject.FindGameObjectsWithTag("Respawn");
        RespawnIt();
        GetComponent<AudioSource>().PlayOneShot(respawnSound, 0.1f);
	}
	
	public void RespawnIt()
    {

        // At least one Respawn-tagged object must exist when Start runs.
        int spawn = Random.Range(0, respawnPoints.Length);
        GameObject selectedRespawn = respawnPoints[spawn];
        this.transform.position = selectedRespawn.transform.position;
        this.transform.rotation = selectedRespawn.transform.rotation;
        // Clearing the Arrow trail stops it from drawing a streak across the jump.
        GameObject.Find("Capsule").transform.FindChild("Arrow").GetComponent<TrailRenderer>().Clear();
    }

}
