/*
 * Title screen buttons: StartGame loads the first scene in SceneName, and Escape quits the
 * application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TitleScene : MonoBehaviour
{
    
    public string[] SceneName;
    public void StartGame()
    {
        SceneManager.LoadScene(SceneName[0]);
    }
    public void Escape()
    {
        Application.Quit();
    }
}
