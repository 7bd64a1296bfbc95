/*
 * Jitters the camera while shake is positive; shake holds the seconds remaining.
 */
using UnityEngine;

public class Shake : MonoBehaviour {
    public Transform camTransform;

    // How long the object should shake for.
    public float shake = 0f;

    // Amplitude of the shake. A larger value shakes the camera harder.
    public float shakeAmount = 0.7f;
    /// <summary>
    /// Each frame shake drops by deltaTime times this factor. At 1.0, a shake of 0.5 lasts about
    /// 0.5 seconds.
    /// </summary>
    public float decreaseFactor = 1.0f;

    Vector3 originalPos;

    void Awake()
    {
        if (camTransform == null)
        {
            camTransform = GetComponent(typeof(Transform)) as Transform;
        }
    }

    void OnEnable()
    {
        // The rest position is captured when the component is enabled, and every idle frame snaps
        // back to it.
        originalPos = camTransform.localPosition;
    }

    void Update()
    {
        if (shake > 0)
        {
            // The main camera's Animation is off while shaking and turned back on afterwards.
            Camera.main.GetComponent<Animation>().enabled = false;
            
            camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;

            shake -= Time.deltaTime * decreaseFactor;

        }
                      else
            {
            Camera.main.GetComponent<Animation>().enabled = true;
            shake = 0f;
            camTransform.localPosition = originalPos;
            }
    }
}
