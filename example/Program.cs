// The host: it does the Unity engine's part for the game's scripts and no more. It builds each scene
// in code, runs the frames from keys typed on standard input and prints what the scene shows.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Rendering.Universal;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Host keeps the current scene's objects in one list and plays the engine's callbacks on them.
/// Load clears that state, builds a scene's objects with Add and Textbox, and then sends Start.
/// Main passes each line from standard input to Type. Type turns the line into held keys and a
/// frame count, runs Frame that many times, releases the keys and prints Show's summary. Frame
/// sends FixedUpdate, raises the player's trigger events from a one-unit box test tracked in
/// overlapping, sends Update, and then loads any scene that SceneManager.LoadScene asked for.
/// </summary>
public class Host
{
    public string scene;
    public List<GameObject> objects = new List<GameObject>();
    /// <summary>
    /// Objects touching the player in the last frame; an object counts as entering only on the
    /// frame it is added here. Load clears it because the objects it holds are replaced.
    /// </summary>
    private HashSet<GameObject> overlapping = new HashSet<GameObject>();

    public static void Main()
    {
        var host = new Host();
        string line;
        // ReadLine returns null at the end of input, which ends the program.
        while ((line = Console.ReadLine()) != null)
        {
            host.Type(line);
        }
    }

    public Host()
    {
        Load("New Scene");
    }

    public GameObject Find(string name)
    {
        // The first object with the name, or null; Show and Frame rely on each name being unique
        // in a scene.
        return objects.Find(o => o.name == name);
    }

    // Builds the scene with the values the inspector would hold, then sends Start to each script.
    public void Load(string name)
    {
        scene = name;
        objects.Clear();
        overlapping.Clear();
        Console.WriteLine("scene: " + name);
        if (name == "New Scene")
        {
            // The intro's box starts shown and talking, with track -1.
            Textbox(true, -1);
        }
        else if (name == "MenuScreen")
        {
            Add("menu", 0, 0).AddComponent<ButtonScript>();
        }
        else if (name == "CreditsScene")
        {
            Add("credits", 0, 0).AddComponent<CreditScript>();
        }
        else if (name == "firstScene")
        {
            // The player comes first, so that the items' line shows in the frame that they are all held.
            var player = Add("player", 0, 0, "goober");
            var playerScript = player.AddComponent<PlayerScript>();
            playerScript.Speed = 0.1f;
            playerScript.leftLim = -8;
            playerScript.rightLim = 8;
            playerScript.bottomLim = -3;
            playerScript.topLim = 3;
            playerScript.Right = true;
            var objectScripts = player.AddComponent<ObjectScripts>();
            player.AddComponent<Animator>();
            player.AddComponent<Collider2D>();
            // The player's box starts hidden and not talking; ObjectScripts is handed it as the
            // box it uses.
            objectScripts.TextboxObj = Textbox(false, 7);

            var camera = Add("camera", 0, 0);
            // The camera sits at z -10, and the tests expect it to stay there while it follows.
            camera.transform.position = new Vector3(0, 0, -10);
            var cameraScript = camera.AddComponent<CameraScript>();
            cameraScript.player = player.transform;
            cameraScript.leftLim = -4;
            cameraScript.rightLim = 4;

            Add("rag", 4, 0, "rag").AddComponent<Collider2D>();
            Add("pole", 7, 0, "pole").AddComponent<Collider2D>();
            Add("bottle", -6, 0, "bottle").AddComponent<Collider2D>();

            var ghost = Add("ghost", -3, 0);
            ghost.AddComponent<Renderer>();
            ghost.AddComponent<Collider2D>();
            ghost.AddComponent<EnemyScript>().timeDelay = 1;

            var flashlight = Add("flashlight", 1.5f, 0);
            flashlight.AddComponent<Light2D>();
            flashlight.AddComponent<Collider2D>();
            var flashlightScript = flashlight.AddComponent<FlashlightScript>();
            flashlightScript.timeDelay = 2;
            flashlightScript.flickerSpeed = 0.3f;
        }
        // Start goes out only after the whole scene is built, so each script sees the references
        // set above.
        foreach (var o in objects)
        {
            o.SendMessage("Start");
        }
    }

    private GameObject Add(string name, float x, float y, string tag = "Untagged")
    {
        var o = new GameObject(name);
        o.tag = tag;
        o.transform.position = new Vector3(x, y, 0);
        objects.Add(o);
        return o;
    }

    private GameObject Textbox(bool isTalking, int textTrack)
    {
        // The box, the dialogue text and the name text are three objects; Show finds the two texts
        // by name.
        var textbox = Add("textbox", 0, -4);
        // The renderer's enabled flag is what Show and the tests read as the box being shown.
        textbox.AddComponent<Renderer>().enabled = isTalking;
        var textboxScript = textbox.AddComponent<TextboxScript>();
        textboxScript.IsTalking = isTalking;
        textboxScript.textTrack = textTrack;
        textboxScript.dialouge = Add("dialogue", 0, -4).AddComponent<Text>();
        textboxScript.nameText = Add("name", 0, -4).AddComponent<Text>();
        return textbox;
    }

    // One physics step: FixedUpdate, the player's triggers, Update, then the scene asked for.
    public void Frame()
    {
        // FixedUpdate runs first, so the contact test uses the positions after this frame's
        // movement.
        Send("FixedUpdate");
        var player = Find("player");
        if (player != null && player.activeSelf)
        {
            var position = player.transform.position;
            // Only objects with a Collider2D take part, and the player never meets itself.
            foreach (var other in objects.Where(o => o != player && o.GetComponent<Collider2D>() != null))
            {
                // Contact needs both gaps under 1. With the player at 3.1 and the rag at 4, the
                // gap is 0.9 and they touch; at 3.0 it is 1.0 and they don't. Inactive objects,
                // such as taken items, leave the set and get no more events.
                if (!other.activeSelf || Math.Abs(other.transform.position.x - position.x) >= 1 || Math.Abs(other.transform.position.y - position.y) >= 1)
                {
                    overlapping.Remove(other);
                    continue;
                }
                // HashSet.Add is true only for a new entry, so Enter fires once per contact, while
                // Stay follows on every frame of it, the first one included.
                if (overlapping.Add(other))
                {
                    player.SendMessage("OnTriggerEnter2D", other.GetComponent<Collider2D>());
                    other.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
                }
                player.SendMessage("OnTriggerStay2D", other.GetComponent<Collider2D>());
                other.SendMessage("OnTriggerStay2D", player.GetComponent<Collider2D>());
            }
        }
        Send("Update");
        if (SceneManager.sceneToLoad != null)
        {
            var next = SceneManager.sceneToLoad;
            // The request is cleared before Load, so a LoadScene made by a Start in the new scene
            // waits until the next frame's end.
            SceneManager.sceneToLoad = null;
            Load(next);
        }
    }

    private void Send(string message)
    {
        // Where is lazy, so an object switched off by an earlier object's handler in the same pass
        // is skipped.
        foreach (var o in objects.Where(o => o.activeSelf))
        {
            o.SendMessage(message);
        }
    }

    // One input line: the key names held and a number of frames (1 when left out); keys are
    // released after the line.
    public void Type(string line)
    {
        var keys = new List<KeyCode>();
        int frames = 1;
        foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            // Numbers are tried first because Enum.TryParse also accepts numeric strings as
            // KeyCode values. The last number wins, and 0 or less runs no frame but still releases
            // the keys and prints.
            if (int.TryParse(word, out int number))
            {
                frames = number;
            }
            else if (Enum.TryParse(word, out KeyCode key))
            {
                keys.Add(key);
            }
            else
            {
                Console.WriteLine("not a key or a number, line skipped: " + word);
                // One unknown word drops the whole line: no frame runs and the keys stay as they
                // were.
                return;
            }
        }
        for (int i = 0; i < frames; i++)
        {
            // SetKeys moves the last frame's set into heldBefore, so GetKeyDown is true only in a
            // line's first frame. The empty set sent after the loop makes the next line's first
            // frame a fresh press, and "Space 3" is one press held for three frames.
            Input.SetKeys(keys);
            Frame();
        }
        Input.SetKeys(new KeyCode[0]);
        Console.WriteLine(Show());
    }

    public string Show()
    {
        var shown = new List<string> { scene };
        var textbox = Find("textbox");
        if (textbox != null)
        {
            // Textbox always creates the name and dialogue objects, so both exist whenever a
            // textbox does.
            shown.Add(textbox.GetComponent<Renderer>().enabled ? "box: " + Find("name").GetComponent<Text>().text + ": " + Find("dialogue").GetComponent<Text>().text : "box hidden");
        }
        var player = Find("player");
        if (player != null)
        {
            var position = player.transform.position;
            // Facing comes from the sign of localScale.x, and GetBool gives false for a flag that
            // was never set.
            shown.Add($"player {position.x:0.00}, {position.y:0.00} facing {(player.transform.localScale.x > 0 ? "right" : "left")}{(player.GetComponent<Animator>().GetBool("Running") ? " running" : "")}");
            shown.Add($"camera {Find("camera").transform.position.x:0.00}");
            // Only firstScene has a player, so these lookups find its items, ghost and flashlight;
            // an item is listed while it is still active.
            shown.Add("items: " + string.Join(" ", new[] { "bottle", "pole", "rag" }.Where(n => Find(n).activeSelf)));
            shown.Add("ghost " + (Find("ghost").GetComponent<Renderer>().enabled ? "shown" : "hidden"));
            shown.Add("light " + (Find("flashlight").GetComponent<Light2D>().enabled ? "on" : "off"));
        }
        return string.Join(" | ", shown);
    }
}
