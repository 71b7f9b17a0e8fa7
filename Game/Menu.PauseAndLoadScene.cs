using UnityEngine;
using UnityEngine.SceneManagement;

public partial class Menu : MonoBehaviour
{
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

    // Every game has a menu at scene index 0, so never load that
    /// <summary>
    /// The load finishes on the next frame, so resetting time scale after the call still applies
    /// before the new scene runs.
    /// </summary>
    public void LoadScene(int index)
    {
        // Index 0 and negative indexes are ignored.
        if (index > 0)
        {
            SceneManager.LoadScene(index);
            Time.timeScale = 1;
        }
    }
}
