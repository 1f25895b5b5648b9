using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Menu controller: Space starts the game scene and E opens the credits scene.
/// </summary>
public class ButtonScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            SceneManager.LoadScene("firstScene");
            print("here");
        }
        if (Input.GetKeyDown(KeyCode.E))
        {
            SceneManager.LoadScene("CreditsScene");
        }
    }
}
