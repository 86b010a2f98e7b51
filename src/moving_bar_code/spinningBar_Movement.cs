using UnityEngine;

// for spinning and rotating objects like sawblades

public class spinningBar_Movement : MonoBehaviour
{
        
    // object rotates on y, in degrees per second

    public int rotationSpeedY = 45;
    public int rotationSpeedX;
    public int rotationSpeedZ;

    private void FixedUpdate()
    {

            // Rotates in local space, in degrees per second. At 45, one full turn takes 8 s.
            transform.Rotate(new Vector3(rotationSpeedX,rotationSpeedY,rotationSpeedZ) * Time.deltaTime);

    }
}
