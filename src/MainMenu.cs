/*
 * Menu button handlers load a scene by build index or quit, and pressing Escape shows the Pause
 * object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public GameObject Pause;
    public void SetScene (int level)
    {
        SceneManager.LoadScene(level);
    }


    public void Quit()
    {
        Application.Quit();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Pause.SetActive(true);
        }
    }
}
