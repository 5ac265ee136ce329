/*
 * Button handlers that load scene build index 1, show or hide the settings object held in obj, or
 * quit the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour
{
    public GameObject obj;

    public void Play()
    { 
        SceneManager.LoadScene(1);
    }
    public void Settings()
    {
        obj.SetActive(true);
    }

    public void SettingsOff()
    {
        obj.SetActive(false);
    }
    public void Quit()
    {
         Application.Quit();
    }
}
