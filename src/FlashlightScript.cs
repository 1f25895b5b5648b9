/*
 * Makes this object's Light2D flicker for timeDelay seconds after an object tagged "goober" enters
 * its trigger. When that time is up it turns the light back on and resets both timers, so a later
 * entry starts the flicker again.
 */
using UnityEngine;
using UnityEngine.Rendering.Universal;
public class FlashlightScript : MonoBehaviour
{
    private float timeTrack = 0;
    private bool seen = false;
    public float timeDelay;


    public float flickerSpeed;
    private float timer = 0f;
    private float interval = 0.5f;

    // Start is called before the first frame update
    void Start()
    {
        transform.GetComponent<Light2D>();
    }

    // Update is called once per frame
    void Update()
    {

        if (seen)
        {
            timeTrack += Time.deltaTime;

            timer += Time.deltaTime;

            if (timer > interval)
            {
                GetComponent<Light2D>().enabled = !GetComponent<Light2D>().enabled;
                // The next toggle waits a random time between 0 and flickerSpeed seconds; the
                // first toggle waits the initial 0.5.
                interval = Random.Range(0f, flickerSpeed);
                timer = 0f;
            }
            if (timeTrack >= timeDelay)
            {
                seen = false;
                // Ending the flicker forces the light on, whatever state the last toggle left it
                // in.
                GetComponent<Light2D>().enabled = true;
                timeTrack = 0;
                timer = 0;
            }
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.CompareTag("goober"))
        {
            seen = true;
        }
    }
}
