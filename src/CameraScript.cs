/*
 * Keeps the camera following the player's x position, clamped between leftLim and rightLim, while
 * its own y stays unchanged and its z is pinned at -10.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour
{
    public Transform player;
    public float followSpeed = 4f;
    public float yOffSet = -1f;
    public float rightLim ;
    public float leftLim;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        var pos = new Vector3(transform.position.x, transform.position.y, -10);
        if (player.position.x > leftLim && player.position.x < rightLim)
        {
            pos = new Vector3(player.position.x , transform.position.y, -10);
        }
        else if(player.position.x <= leftLim)
        {
            pos = new Vector3(leftLim, transform.position.y, -10);
        }
        else if(player.position.x >= rightLim)
        {
            pos = new Vector3(rightLim, transform.position.y, -10);
        }
        // Slerp moves only a fraction of the way each frame, so the camera eases toward the
        // target; at followSpeed 4 and 60 frames a second the fraction is about 0.067.
        transform.position = Vector3.Slerp(transform.position, pos, followSpeed * Time.deltaTime);
    }
}
