/*
 * Hides this object's renderer once timeDelay seconds of physics time have passed after any
 * collider enters its 2D trigger.
 */
using UnityEngine;

public class EnemyScript : MonoBehaviour
{
    private float timeTrack = 0;
    private bool seen = false;
    public float timeDelay;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        if (seen)
        {
            timeTrack += Time.deltaTime;
        }

        // With timeDelay at zero or below, this holds from the first step, so the object hides
        // before anything touches it.
        if (timeTrack >= timeDelay)
        {
            GetComponent<Renderer>().enabled = false;
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        seen = true;
    }
}
