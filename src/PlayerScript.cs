/*
 * Moves the player Speed units per physics step with the arrow keys or WASD. Each axis moves only
 * while the position is inside its limits, and z is kept at 0. The sprite is mirrored to face the
 * direction of travel, and the animator's Running bool follows whether any movement key is held.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerScript : MonoBehaviour
{
    public float Speed;
    public float bottomLim;
    public float topLim;
    public float rightLim;
    public float leftLim;
    public bool Right;
    public bool Running = false;
    private Animator PlayerAnimations;
    private string[] Rooms = { "Dining Room", "Bedroom" };
    private int NumRooms = 1;
    public int Room;
    // Start is called before the first frame update
    void Start()
    {
        PlayerAnimations = GetComponent<Animator>();
    }

    void FixedUpdate()
    {
        // && binds tighter than ||, so each key is paired with the limit check: either right key
        // moves the player only while x is below rightLim.
        if(Input.GetKey(KeyCode.RightArrow) && transform.position.x < rightLim || Input.GetKey(KeyCode.D) && transform.position.x < rightLim)
        {
            // The step is not scaled by time: with Speed 0.1 at 50 physics steps a second the
            // player moves 5 units a second. Because the limit is tested before the step, x can
            // end up to one Speed past rightLim.
            transform.position = new Vector3 (transform.position.x + Speed, transform.position.y, 0);
            Running = true;
            // Right records the facing, and the x scale is negated only when the facing changes,
            // so holding a key does not flip the sprite every step.
            if (!Right)
            {
                Right = !Right;
                var newScale2 = transform.localScale;
                newScale2.x *= -1;
                transform.localScale = newScale2;
            }
        }
        // If a right key and a left key are held together, the two moves cancel and the sprite
        // flips twice, so each step ends facing left at the same position.
        if (Input.GetKey(KeyCode.LeftArrow) && transform.position.x > leftLim || Input.GetKey(KeyCode.A) && transform.position.x > leftLim)
        {
            transform.position = new Vector3 (transform.position.x - Speed, transform.position.y,0);
            Running = true;
            if (Right)
            {
                Right = !Right;
                var newScale = transform.localScale;
                newScale.x *= -1;
                transform.localScale = newScale;
            }
        }
        if (Input.GetKey(KeyCode.DownArrow) && transform.position.y > bottomLim || Input.GetKey(KeyCode.S) && transform.position.y > bottomLim)
        {
            transform.position = new Vector3 (transform.position.x ,transform.position.y - Speed, 0);

            Running = true;
        }
        if (Input.GetKey(KeyCode.UpArrow) && transform.position.y < topLim || Input.GetKey(KeyCode.W) && transform.position.y < topLim)
        {
            transform.position = new Vector3 (transform.position.x, transform.position.y + Speed, 0);

            Running = true;
        }
        
        // When no key moved the player this step, this sends the value set at the end of the
        // previous step, so the animator shows the stop one step after the keys are released.
        PlayerAnimations.SetBool("Running", Running);
        // Any of the eight movement keys sets Running true for the next step, even when a limit
        // blocks the move.
        if (!Input.GetKey(KeyCode.RightArrow) && !Input.GetKey(KeyCode.UpArrow) && !Input.GetKey(KeyCode.DownArrow) && !Input.GetKey(KeyCode.LeftArrow) && !Input.GetKey(KeyCode.W) && !Input.GetKey(KeyCode.A) && !Input.GetKey(KeyCode.S) && !Input.GetKey(KeyCode.D))
        {
            Running = false;
        }
        else
        {
            Running = true;
        }
    }
}
