/*
 * Sets the frame-rate target, reloads scene 0 on Escape, and on the first GameOver call reloads
 * the active scene one second later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    // make it hit 300 fps
    public void Start()
    {
        Application.targetFrameRate = 300;  
    }

    // create reset key if is by pressing escape
    public void Update()
    {
        if (Input.GetKey(KeyCode.Escape)) 
        {
            SceneManager.LoadScene(0);
        } 
    }

    // game over
    private bool gameHasEnded = false;

    public void GameOver()
    {
        // The flag makes later calls during the one-second wait do nothing, so Restart runs once.
        if (gameHasEnded == false)
        {
            gameHasEnded = true;
            Debug.Log("Game Over");
                // Invoke finds Restart by its name, so this string must match the method.
                Invoke("Restart", 1f);  
                

        }
    }
    
    void Restart ()
    {
        SceneManager.LoadScene
        (SceneManager.GetActiveScene().name);
    }
}
