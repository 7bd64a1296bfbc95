using UnityEngine;

/// <summary>
/// Sets the shared flag to true each time this object starts in a scene.
/// </summary>
public class RandomSteamTimer : MonoBehaviour {
    public static bool RandomSteamBool;

	// Use this for initialization
	void Start () {
        RandomSteamBool = true;
	}
}
