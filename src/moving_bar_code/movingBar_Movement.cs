using UnityEngine;

/*moving bar is used by sawblades, the walls that move back and forth, and other moving walls.*/

public class movingBar_Movement : MonoBehaviour
{
    // speed is 20 by default and is capped at 35

    public int movementSpeed = 20;

    /// <summary>
    /// Starting true makes the bar head toward +z first.
    /// </summary>
    private bool reachedLeft = true;
    private bool reachedRight;

    // the boundaries are the max distance it can travel

    public int boundariesLeft = 40;
    public int boundariesRight = 60;

    // start it can never go above 35 or else that's too fast for the code

    private void Start() 
    {
        // The cap is checked only once, so later changes to speed are not capped.
        if(movementSpeed >= 35)
        {
            movementSpeed = 35;
        }
    }


    private void FixedUpdate()
    {
        // Left boundary reached

        if(transform.position.z <= boundariesLeft)
        {
            reachedLeft = true;
            reachedRight = false;
        }
    
        // Right boundary reached

        if(transform.position.z >= boundariesRight)
        {
            reachedRight = true;
            reachedLeft = false;
        }
    
        if (reachedLeft)
        {
            // Translate moves along local z while the bounds test world z. At 20, crossing 40 to
            // 60 takes 1 s.
            transform.Translate(0, 0, movementSpeed * Time.deltaTime);
       }

        if (reachedRight)
        {
            transform.Translate(0, 0, -movementSpeed * Time.deltaTime);

        }

    }
}
