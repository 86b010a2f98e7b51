using UnityEngine;

/*for spinning and rotating objects like solely a sawblade*/

public class saw_spin_move : MonoBehaviour
{
        
    public int movementSpeed = 5;
    public int rotationSpeedX = 2000;
    public int rotationSpeedY;
    public int rotationSpeedZ;

    private bool reachedLeft = true;
    private bool reachedRight;


    public int boundariesLeft = -80;
    public int boundariesRight = -30;

    // caps the movement speed as 35
    private void Start() 
    {
        // The cap is applied once at start only.
        if(movementSpeed >= 35)
        {
            movementSpeed = 35;
        }
    }


    // Update is called once per frame
    private void Update()
    {
        // if the object goes past this point, it needs to go back

        if(transform.position.z <= boundariesLeft)
        {
            reachedLeft = true;
            reachedRight = false;
        }
    
        // if the object goes past this point it must go back

        if(transform.position.z >= boundariesRight)
        {
            reachedRight = true;
            reachedLeft = false;
        }
    
        // makes it move and rotate

        if (reachedLeft)
        {
            // Moves in world space to match the world z bounds. At 5 units/s, the 50 units from
            // -80 to -30 take 10 s.
            transform.Translate(0, 0, movementSpeed * Time.deltaTime, Space.World);

            transform.Rotate(new Vector3(rotationSpeedX,rotationSpeedY,rotationSpeedZ) * Time.deltaTime, Space.World);
       }

        if (reachedRight)
        {
            transform.Translate(0, 0, -movementSpeed * Time.deltaTime, Space.World);

            // The rotation is negated with direction, so the spin reverses at each boundary.
            transform.Rotate(new Vector3(-rotationSpeedX,-rotationSpeedY,-rotationSpeedZ) * Time.deltaTime, Space.World);


        }

    }
}
