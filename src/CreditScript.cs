/*
 * Counts the time since this object started updating and loads the scene named "New Scene" once 36
 * seconds have passed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CreditScript : MonoBehaviour
{
    private float timePassed = 0;
    // Update is called once per frame
    void Update()
    {
        timePassed += Time.deltaTime;
        if (timePassed >= 36)
        {
            SceneManager.LoadScene("New Scene");

        }
    }
}
