using UnityEngine;
using UnityEngine.SceneManagement;


public class Player_Movement : MonoBehaviour
{

    public Rigidbody rb;

    // force = big speed

    public int forwardForce = 100;
    public int sidewaysForce = 100;
    public int jumpForce = 300;

    // if falling, movement is almost nothing

    public bool falling;


    // change movement by using a boost or a debuff

    public void speed_Buff()
    
    {
        forwardForce = 350;
        sidewaysForce = 350;
    }

    public void speed_Debuff()
    
    {
        forwardForce = 100;
        sidewaysForce = 100;        
    }

    

    void FixedUpdate()
    {
        // AddForce = push that we will use to move

        if (Input.GetKey("w"))
        {
            // Time.deltaTime is the fixed step here. At 0.02 s, 100 * 0.02 adds 2 units/s per
            // step, whatever the mass.
            rb.AddForce(0, 0, forwardForce * Time.deltaTime, ForceMode.VelocityChange);
        }

        if (Input.GetKey("d"))
        {
            rb.AddForce(sidewaysForce * Time.deltaTime, 0, 0, ForceMode.VelocityChange);
        }

        if (Input.GetKey("a"))
        {
            rb.AddForce(-sidewaysForce * Time.deltaTime, 0, 0, ForceMode.VelocityChange);
        }

        if (Input.GetKey("s"))
        {
            rb.AddForce(0, 0,-forwardForce * Time.deltaTime, ForceMode.VelocityChange);
        }



        // player dies if falls down

        if(rb.position.y < -1f)
        {
            // This repeats every step while low. GameManager ignores calls after the first.
            FindObjectOfType<GameManager>().GameOver();
        }

        // player also kms if presses r

        if(Input.GetKey("r"))
        {
            FindObjectOfType<GameManager>().GameOver();
        }



        // if falling: slow movement and no jump

        if(falling)
        {
            forwardForce = 50;
            sidewaysForce = 50;
        }

         // the default: normal movement and lets jump

        if(falling==false)
        {
            // The forces above already used the current value. Resetting here means a speed buff
            // lasts one step unless it is reapplied.
            forwardForce = 100;
            sidewaysForce = 100;

            // jump

            if(Input.GetKey(KeyCode.Space))
            {
                rb.AddForce(0, jumpForce * Time.deltaTime, 0, ForceMode.VelocityChange);
            }
        }


    }
    
    // Knows if the player is falling/not falling based on if it has a block beneath it or not

    public void OnTriggerExit()
    {
        // Fires on leaving any trigger, hazards and ramps included, not only the ground.
        falling = true;
    }

    public void OnTriggerEnter()
    {
        falling = false;
    }

    /// <summary>
    /// Keeps falling false while any trigger still overlaps, which undoes an exit from a
    /// neighbouring block.
    /// </summary>
    public void OnTriggerStay()
    {
        falling = false;
    } 


}
