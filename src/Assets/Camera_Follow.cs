/*
 * Each frame, puts the camera at a fixed height and z-distance from the player and aims at them;
 * holding c scales both offsets.
 */
using UnityEngine;

public class Camera_Follow : MonoBehaviour
{
    public Transform player;

    public int offset_y = 20;
    public int offset_z = -10;
    public int zoomOutFactor = 2;


    void LateUpdate()
    {
        transform.position = new Vector3(player.position.x, offset_y, player.position.z + offset_z);

        transform.LookAt(player.transform.position);
        // look at the player

        if (Input.GetKey("c"))
        {
            // This runs after LookAt, so the aim stays as set from the closer spot; with the
            // defaults the camera sits at y 40 and 20 behind.
            transform.position = new Vector3(player.position.x, offset_y * zoomOutFactor, player.position.z + offset_z * zoomOutFactor);
        }


    }
}
