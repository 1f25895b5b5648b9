/*
 * Shows a dialogue box whose text is picked by textTrack, a script position that Space advances by
 * one for each press while the box is visible. Other scripts jump to an entry point with
 * setTextTrack and then call setIsTalking to show the box; hiding the box clears both texts. Each
 * sequence ends at an index that hides the box or loads a scene: -1 through 6 ends by loading
 * MenuScreen, 20 to 21 just closes, and 30 to 31 loads Ending.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TextboxScript : MonoBehaviour
{
    public bool IsTalking;
    private float time;
    public Text dialouge;
    public Text nameText;
    /// <summary>
    /// -1 is the starting position and shows the instruction line.
    /// </summary>
    public int textTrack = -1;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (IsTalking)
        {
            GetComponent<Renderer>().enabled = true;
        }
        else
        {
            GetComponent<Renderer>().enabled = false;
            dialouge.text = "";
            nameText.text = "";
            // Returning here skips the lookup below, so the text is only written while the box is
            // shown.
            return;
        }
        // Space advances only while the box is shown.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // The increment comes before the lookup, so the new line shows in the same frame as
            // the press; from 5, one Space moves to 6 and loads MenuScreen at once.
            textTrack++;
        }

        if (textTrack == -1)
        {
            dialouge.text = "Press space to move dialouge forward.";
            nameText.text = "...";
        }
        else if (textTrack == 0)
        {
            dialouge.text = "Ego feci mater tua Victus-";
            nameText.text = "You";
        }
        else if (textTrack == 1)
        {
            dialouge.text = "Thunk-";
            nameText.text = "...";
        }
        else if (textTrack == 2)
        {
            dialouge.text = "Ah crap.";
            nameText.text = "You";
        }
        else if (textTrack == 3)
        {
            dialouge.text = "knocked my candle over...";
            nameText.text = "You";
        }
        else if (textTrack == 4)
        {
            dialouge.text = "Guess I should try to clean this up before it stains the carpet.";
            nameText.text = "You";
        }
        else if (textTrack == 5)
        {
            dialouge.text = "I'll have to look for the cleaner and a rag and pick them up with E.";
            nameText.text = "You";
        }
        else if (textTrack == 6)
        {
            // LoadScene finishes later in the frame, so the line after it still runs and hides the
            // box.
            SceneManager.LoadScene("MenuScreen");
            IsTalking = false;
        }
        else if (textTrack == 20)
        {
            dialouge.text = "I'm too short to grab this, I need some sort of pole...";
            nameText.text = "You";
        }
        else if (textTrack == 21)
        {
            // This only hides the box and leaves textTrack at 21 until setTextTrack moves it
            // again.
            IsTalking = false;
        }
        else if (textTrack == 30)
        {
            dialouge.text = "I should go back and clean this now I have everything.";
            nameText.text = "You";
        }
        else if (textTrack == 31)
        {
            SceneManager.LoadScene("Ending");
            IsTalking = false;
        }
        else
        {
            // Any index not listed, for example 10, hides the box.
            IsTalking = false;
        }
    }
    /// <summary>
    /// This does not make the box visible; call setIsTalking after it.
    /// </summary>
    public void setTextTrack(int num)
    {
        textTrack = num;
    }
    public void setIsTalking()
    {
        IsTalking = true;
    }
}
