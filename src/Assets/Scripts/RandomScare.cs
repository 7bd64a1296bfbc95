/*
 * Runs a queue of one-off scares for the current night. Start fills scareList with choice numbers
 * chosen by the saved "Nights" value and starts ScareTimer. Every 60 seconds, if
 * SpawnTimer.ghostActive is false, Candle.candleToggle is set, Candle.candleEnding is not, and no
 * scare is running, ScareTimer draws a random entry, removes it and starts the matching coroutine.
 * Each scare coroutine holds the static inProgress flag while it runs, blacks out the view and
 * camera audio, plays its effect, then restores both. Used entries are removed, so each choice
 * runs at most once and the timer idles once the list is empty.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RandomScare : MonoBehaviour
{
    /// <summary>
    /// These clips play through this object's AudioSource. blow opens every scare and breathing
    /// plays in every scare.
    /// </summary>
    public AudioClip scare;
    public AudioClip breathing;
    public AudioClip blow;
    public AudioClip creepy;
    public AudioClip doorOpen;
    public AudioClip scaryFootsteps;
    public AudioClip burning;

    protected GameObject spawnScare;
    protected GameObject thePlayer;
    protected GameObject theLevel;
    protected GameObject GirlShock;
    protected GameObject thePainting;
    /// <summary>
    /// This is static, so every instance shares it and it outlives scene loads. Each scare
    /// coroutine holds it true, and ScareTimer will not start another scare on top of a running
    /// one.
    /// </summary>
    public static bool inProgress = false;

    /// <summary>
    /// JumpScare and hellScare each remove this much health through PlayerHealth.Attack on the
    /// Capsule's parent.
    /// </summary>
    protected int attackDamage = 25;
    /// <summary>
    /// This is set true just before the only check that reads it, so it never blocks a draw by
    /// itself.
    /// </summary>
    protected bool triggerScare;
    protected bool scareComplete;
    /// <summary>
    /// The matching flag is set when each scare launches. Together with the list removals, this
    /// limits each scare to one run.
    /// </summary>
    protected bool candleBlowComplete;
    protected bool creepySoundComplete;
    protected bool footstepsComplete;
    protected bool hellComplete;
    protected bool teleportComplete;
    /// <summary>
    /// This is the position of this object's grandparent before teleport moves it. It is put back
    /// once the player comes within 6 units of GirlShock.
    /// </summary>
    protected Vector3 originalPosition;
    protected GameObject Teleport;
    protected GameObject PlayerCapsule;

    /// <summary>
    /// scareList holds the choices still available: 1 candle blow-out, 2 creepy sound, 3 footsteps,
    /// 4 jump scare, 5 teleport, and 6 or more hell scare.
    /// </summary>
    public int scareChoice;
    public List<int> scareList = new List<int>(); 

    /// <summary>
    /// These are distances from GirlShock, refreshed every frame only while teleport is waiting.
    /// </summary>
    public float dist;
    public float distPainting;


    void Start()
    {
        // A static value outlives scene loads, so a scare stopped before it finished would leave
        // this true and block every later scare.
        inProgress = false;
        spawnScare = GameObject.Find("spawnScare");
        thePlayer = GameObject.Find("Capsule");
        theLevel = GameObject.FindGameObjectWithTag("Level");
        GirlShock = GameObject.Find("Girl Shock");
        thePainting = GameObject.Find("The Painting");

        // Starting the coroutine before scareList is filled works, because on this call it runs
        // only to its first 60-second wait and reads the list afterwards.
        StartCoroutine(ScareTimer());

        // Night 1 allows only choice 1; nights 2, 6 and 7+ get 1–4; night 3 gets 1–5; night 4 gets
        // 1–6. Any other value leaves the list empty and no scare fires, including 0, which GetInt
        // returns when no night is saved.
        if (PlayerPrefs.GetInt("Nights") == 1)
        {
            for (int i = 1; i < 2; i++)
            {
                scareList.Add(i);
            }
        }

        if (PlayerPrefs.GetInt("Nights") == 2)
        {
            for (int i = 1; i < 5; i++)
            {
                scareList.Add(i);
            }
        }

        if (PlayerPrefs.GetInt("Nights") == 3)
        {
            for (int i = 1; i < 6; i++)
            {
                scareList.Add(i);
            }
        }

        if (PlayerPrefs.GetInt("Nights") == 4)
        {
            for (int i = 1; i < 7; i++)
            {
                scareList.Add(i);
            }
        }

        // Night 5 adds 4 through 14, which is eleven entries. Nine of them (6–14) all lead to
        // hellScare, so the first draw picks it with odds of 9 in 11.
        if (PlayerPrefs.GetInt("Nights") == 5)
        {
            for (int i = 4; i < 15; i++)
            {
                scareList.Add(i);
            }
        }

        if (PlayerPrefs.GetInt("Nights") == 6)
        {
            for (int i = 1; i < 5; i++)
            {
                scareList.Add(i);
            }
        }

        if (PlayerPrefs.GetInt("Nights") >= 7)
        {
            for (int i = 1; i < 5; i++)
            {
                scareList.Add(i);
            }
        }

        Teleport = GameObject.Find("Teleport Point");
        PlayerCapsule = GameObject.Find("Capsule");
    }


    IEnumerator ScareTimer()
    {
        while (true)
        {
            // The timer checks once a minute. After a scare launches, the extra 120-second wait
            // below puts the next check three minutes later.
            yield return new WaitForSeconds(60f);
            triggerScare = true;

            if (scareList.Count > 0)
            {
                // If any condition fails, nothing is drawn and the loop waits another minute.
                if (SpawnTimer.ghostActive == false && Candle.candleToggle == true && Candle.candleEnding == false && triggerScare == true && inProgress == false)

                {
                    // The integer overload of Random.Range excludes its upper bound, so any index
                    // from 0 to Count−1 can be drawn.
                    int scarePos = Random.Range(0, scareList.Count);
                    scareChoice = scareList[scarePos];

                    triggerScare = false;

                    // Only one branch matches a given scareChoice. Each removes the drawn entry
                    // before starting its coroutine, so that value is never drawn again.
                    if (scareChoice == 1 && candleBlowComplete == false)
                    {
                        scareList.RemoveAt(scarePos);
                        candleBlowComplete = true;
                        StartCoroutine(CandleBlowOut());
                    }


                    if (scareChoice == 2 && creepySoundComplete == false)
                    {
                        scareList.RemoveAt(scarePos);
                        creepySoundComplete = true;
                        StartCoroutine(creepySound());
                    }


                    if (scareChoice == 3 && footstepsComplete == false)
                    {
                        scareList.RemoveAt(scarePos);
                        footstepsComplete = true;
                        StartCoroutine(footsteps());
                    }


                    if (scareChoice == 4 && scareComplete == false)
                    {
                        scareList.RemoveAt(scarePos);
                        scareComplete = true;
                        StartCoroutine(JumpScare());
                    }



                    if (scareChoice == 5 && teleportComplete == false)
                    {
                        scareList.RemoveAt(scarePos);
                        teleportComplete = true;
                        StartCoroutine(teleport());
                    }


                    // The hell scare covers every value from 6 up, and all of them are removed at
                    // once so it runs only once. For example, night 5 drawing 9 from {4..14}
                    // leaves {4, 5}.
                    if (scareChoice >= 6 && hellComplete == false)
                    {
                        scareList.RemoveAll(choice => choice >= 6);
                        hellComplete = true;
                        StartCoroutine(hellScare());
                    }

                    // This wait only delays the next draw; the scare coroutine keeps running on
                    // its own.
                    yield return new WaitForSeconds(120f);

                }

            }




        }
    }

    IEnumerator JumpScare()
    {
        inProgress = true;
        // A far clip plane of 0.02 culls nearly everything, so the screen goes dark while the
        // camera's AudioSource is muted. Every scare opens this way, and setting the plane back to
        // 30 restores the view.
        Camera.main.farClipPlane = 0.02f;
        GetComponent<AudioSource>().PlayOneShot(blow, 1.0f);
        
        Camera.main.GetComponent<AudioSource>().mute = true;
        yield return new WaitForSeconds(5.0f);
        Camera.main.farClipPlane = 30.0f;
        // The figure at spawnScare is shown for only 0.5 seconds. Meanwhile Shake jolts the camera
        // for about 0.5 seconds, given a decreaseFactor of 1.
        spawnScare.GetComponentInChildren<SkinnedMeshRenderer>().enabled = true;
        spawnScare.transform.GetComponent<Animation>().Play("walking2InPlace");
        Camera.main.GetComponent<Shake>().shake = 0.5f;
        Camera.main.GetComponent<AudioSource>().mute = false;
        GetComponent<AudioSource>().PlayOneShot(scare, 1.0f);
        GetComponent<AudioSource>().PlayOneShot(breathing, 1.0f);

        // The damage goes to the PlayerHealth on the Capsule's parent, not to the Capsule itself.
        thePlayer.transform.parent.GetComponent<PlayerHealth>().Attack(attackDamage);

        yield return new WaitForSeconds(0.5f);
        spawnScare.GetComponentInChildren<SkinnedMeshRenderer>().enabled = false;
        inProgress = false;

    }


    IEnumerator CandleBlowOut()
    {
        // The screen stays dark and silent for 5 seconds, then breathing plays. Nothing is shown
        // and no damage is dealt.
        inProgress = true;
        Camera.main.farClipPlane = 0.02f;
        GetComponent<AudioSource>().PlayOneShot(blow, 1.0f);

        Camera.main.GetComponent<AudioSource>().mute = true;
        yield return new WaitForSeconds(5.0f);
        Camera.main.farClipPlane = 30.0f;
        Camera.main.GetComponent<AudioSource>().mute = false;
        GetComponent<AudioSource>().PlayOneShot(breathing, 1.0f);

        inProgress = false;
    }


    IEnumerator creepySound()
    {
        inProgress = true;
        Camera.main.farClipPlane = 0.02f;
        GetComponent<AudioSource>().PlayOneShot(blow, 1.0f);

        Camera.main.GetComponent<AudioSource>().mute = true;
        yield return new WaitForSeconds(2.0f);
        // The creepy clip plays 2 seconds into the blackout, which then lasts another 6 seconds, 8
        // in all.
        GetComponent<AudioSource>().PlayOneShot(creepy, 1.0f);
        yield return new WaitForSeconds(6.0f);
        Camera.main.farClipPlane = 30.0f;
        Camera.main.GetComponent<AudioSource>().mute = false;
        GetComponent<AudioSource>().PlayOneShot(breathing, 1.0f);

        inProgress = false;
    }

    IEnumerator footsteps()
    {
        inProgress = true;
        Camera.main.farClipPlane = 0.02f;
        GetComponent<AudioSource>().PlayOneShot(blow, 1.0f);
        Camera.main.GetComponent<AudioSource>().mute = true;
        yield return new WaitForSeconds(2.0f);
        GetComponent<AudioSource>().PlayOneShot(doorOpen, 1.0f);
        yield return new WaitForSeconds(5.0f);
        // The door plays at 2 seconds and the footsteps at 7 seconds, both in darkness. The view
        // returns at 10.8 seconds.
        GetComponent<AudioSource>().PlayOneShot(scaryFootsteps, 1.0f);
        yield return new WaitForSeconds(3.8f);
        Camera.main.farClipPlane = 30.0f;
        Camera.main.GetComponent<AudioSource>().mute = false;
        GetComponent<AudioSource>().PlayOneShot(breathing, 1.0f);

        inProgress = false;
    }


    IEnumerator teleport()
    {
        inProgress = true;
        // It is the grandparent transform that gets moved, so its position is saved here to
        // restore later.
        originalPosition = this.transform.parent.parent.position;

        Camera.main.farClipPlane = 0.02f;
        GetComponent<AudioSource>().PlayOneShot(blow, 1.0f);
        Camera.main.GetComponent<AudioSource>().mute = true;
        yield return new WaitForSeconds(2.0f);
        // The Capsule's Arrow child stays hidden for the whole detour and is shown again on
        // return.
        PlayerCapsule.transform.FindChild("Arrow").transform.gameObject.SetActive(false);
        this.transform.parent.parent.position = Teleport.transform.position;
        // GirlShock's own AudioSource plays at full volume while the player is away. The main
        // camera stays muted until the return.
        GirlShock.GetComponent<AudioSource>().Play();
        GirlShock.GetComponent<AudioSource>().volume = 1.0f;
        Camera.main.farClipPlane = 30.0f;


        // This loop polls once per frame with no time limit. The coroutine, and inProgress with
        // it, stay active until the Capsule comes within 6 units of GirlShock.
        while (true)
        {
            dist = Vector3.Distance(GirlShock.transform.position, thePlayer.transform.position);
            distPainting = Vector3.Distance(GirlShock.transform.position, thePainting.transform.position);

            if (dist < 6f)
            {
                // GirlShock's sound is stopped and zeroed, then a 2-second blackout covers the
                // move back to originalPosition.
                GirlShock.GetComponent<AudioSource>().Stop();
                GirlShock.GetComponent<AudioSource>().volume = 0;
                Camera.main.farClipPlane = 0.02f;
                yield return new WaitForSeconds(2.0f);
                PlayerCapsule.transform.FindChild("Arrow").transform.gameObject.SetActive(true);
                this.transform.parent.parent.position = originalPosition;
                Camera.main.farClipPlane = 30.0f;
                Camera.main.GetComponent<AudioSource>().mute = false;
                GetComponent<AudioSource>().PlayOneShot(breathing, 1.0f);
                inProgress = false;
                yield break;
            }
            yield return null;
        }


    }


    IEnumerator hellScare()
    {
        inProgress = true;
        Camera.main.farClipPlane = 0.02f;
        GetComponent<AudioSource>().PlayOneShot(blow, 1.0f);
        Camera.main.GetComponent<AudioSource>().mute = true;
        yield return new WaitForSeconds(5.0f);
        Camera.main.farClipPlane = 30.0f;
        // The Level-tagged object's Hell component is switched on. The spawnScare particles then
        // play for 4.4 seconds along with the burning clip and 25 damage.
        theLevel.GetComponent<Hell>().hellModeOn();
        spawnScare.GetComponent<ParticleSystem>().Play();
        Camera.main.GetComponent<Shake>().shake = 0.5f;
        Camera.main.GetComponent<AudioSource>().mute = false;
        GetComponent<AudioSource>().PlayOneShot(burning, 1.0f);
        thePlayer.transform.parent.GetComponent<PlayerHealth>().Attack(attackDamage);
        yield return new WaitForSeconds(4.4f);
        // A second 2-second blackout covers switching Hell off and hiding the particle renderer.
        Camera.main.farClipPlane = 0.02f;
        Camera.main.GetComponent<AudioSource>().mute = true;
        theLevel.GetComponent<Hell>().hellModeOff();
        spawnScare.GetComponent<ParticleSystem>().Stop();
        spawnScare.GetComponent<ParticleSystem>().GetComponent<Renderer>().enabled = false;
        yield return new WaitForSeconds(2.0f);
        Camera.main.farClipPlane = 30.0f;
        GetComponent<AudioSource>().PlayOneShot(breathing, 1.0f);
        Camera.main.GetComponent<AudioSource>().mute = false;

        inProgress = false;


    }

}
