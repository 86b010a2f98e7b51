using UnityEngine;

// player speed changer

public class player_speedboost : MonoBehaviour
{

    public Player_Movement player;

    public Collider ramp;

    // if player is triggered by the ramp box coillider its  knows it's on the speed boost, speedboost men

    private void OnTriggerEnter(Collider other) 
    {
        if(other.gameObject.tag == "Player")
        {
            // Player_Movement resets forces to 100 every grounded step, so Stay must reapply the
            // buff each step.
            player.speed_Buff();
        }
    }

    // keeps the speed boost while the player stays in the box collider

    private void OnTriggerStay(Collider other) 
    {
        if(other.gameObject.tag == "Player")
        {
            // Leaving the collider ends the boost after one step.
            player.speed_Buff();
        }
    }
}
