/*
 * Menu button handlers: Play loads the "Main Game" scene, Quit exits, and Start frees and shows
 * the cursor; the two private methods play UI sounds.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class Buttons : MonoBehaviour
{
    public void Play()
    {
        SceneManager.LoadScene("Main Game");
    }

    public void Quit()
    {
        Application.Quit();
    }

    private void Start()
    {
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
    }

    void playHover()
    {
        FindObjectOfType<audioManger>().Play("Hover");
    }

    void playClick()
    {
        FindObjectOfType<audioManger>().Play("Click");
    }
}
