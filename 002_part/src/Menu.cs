using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour
{
    public GameObject pauseMenu;
    public GameObject pauseButton;

    public GameObject winMenu;
    public GameObject loseMenu;

    public AudioListener cameraAudioListener;

    public void Restart()
    {
        // Resets timeScale to 1 before reloading, otherwise the new scene would start frozen.
        Resume();
        SceneManager.UnloadSceneAsync(SceneManager.GetActiveScene().buildIndex);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void Resume()
    {
        pauseMenu.SetActive(false);
        pauseButton.SetActive(true);
        cameraAudioListener.enabled = true;
        Time.timeScale = 1;
    }

    public void Pause()
    {
        pauseMenu.SetActive(true);
        pauseButton.SetActive(false);
        cameraAudioListener.enabled = false;
        // A timeScale of 0 stops physics and WaitForSeconds coroutines until Resume.
        Time.timeScale = 0;
    }

    public void GameOver(bool win)
    {
        pauseButton.SetActive(false);
        // Freezes the game and mutes the listener, as Pause does, but with no way back except the
        // menu buttons.
        Time.timeScale = 0;
        cameraAudioListener.enabled = false;

        if (win)
        {
            winMenu.SetActive(true);
        }
        else
        {
            loseMenu.SetActive(true);
        }
    }

    // Every game has a menu at scene index 0, so never load that
    public void LoadScene(int index)
    {
        // Index 0 and negative indexes are ignored.
        if (index > 0)
        {
            SceneManager.LoadScene(index);

        }
    }

    public void Quit()
    {
        // Goes back to the menu scene at index 0.
        SceneManager.LoadScene(0);
    }

    public void ExitGame()
    {
        Application.Quit();
    }
}
