using UnityEngine;

public class killed_by_object : MonoBehaviour
{

    AudioSource source;

    private void Start() 
    {
        source = GetComponent<AudioSource>();    
    }


    private void OnTriggerEnter(Collider other) 
    {
        /*if player touches this object, they are considered firgy, which is another word for dead*/

        if(other.gameObject.tag == "Player")
        {
            // Needs an AudioSource on this same object.
            source.Play();
            FindObjectOfType<GameManager>().GameOver();
        }
    }
}
