using UnityEngine;
using UnityEngine.SceneManagement;

public class ObjectScripts : MonoBehaviour
{
    bool gotBottle = false;
    bool gotRag = false;
    bool gotPole = false;

    public GameObject TextboxObj;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(gotBottle && gotRag && gotPole)
        {
            // Nothing clears the three flags, so this call repeats every frame once all items are
            // held.
            TextboxObj.GetComponent<TextboxScript>().setTextTrack(30);
            TextboxObj.GetComponent<TextboxScript>().setIsTalking();
        }
    }

    void OnTriggerStay2D(Collider2D other)
    {
        if (other.CompareTag("bottle"))
        {
            if(Input.GetKey(KeyCode.E))
            {
                gotBottle = true;
                other.gameObject.SetActive(false);
            }
        }
        else if(other.CompareTag("rag"))
        {
            if(Input.GetKey(KeyCode.E) && gotPole == true)
            {
                gotRag = true;
                other.gameObject.SetActive(false);
            }
            else if (Input.GetKey(KeyCode.E))
            {
                TextboxObj.GetComponent<TextboxScript>().setTextTrack(20);
                TextboxObj.GetComponent<TextboxScript>().setIsTalking();
            }
        }
        
        // This is a separate if rather than an else-if, but a collider has one tag, so at most one
        // of these branches matches.
        if(other.CompareTag("pole"))
        {
            if (Input.GetKey(KeyCode.E))
            {
                gotPole = true;
                other.gameObject.SetActive(false);
            }
        }
    }
    
}
