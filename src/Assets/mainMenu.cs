/*
 * Button handlers: one loads build index 1, the other quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/*main menu buttons*/

public class mainMenu : MonoBehaviour
{
    public void GamingTime()
    {
        SceneManager.LoadScene(1);
    }

    public void GameEnd()
    {
        Application.Quit();
    }
}
