/*
 * On Awake this object is hidden half the time unless staticItem is set, since Random.Range(0, 2)
 * returns 0 or 1.
 */
using UnityEngine;

public class Randomizer : MonoBehaviour {
    public int random;
    public bool staticItem;

	void Awake () {
        random = Random.Range(0, 2);

        if (random == 0 || staticItem == true)
        {
            this.transform.gameObject.SetActive(true);
        }

        else
        {
            this.transform.gameObject.SetActive(false);
        }
	}
	

}
