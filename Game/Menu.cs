using UnityEngine;
using UnityEngine.SceneManagement;
#if UNITY_EDITOR
using UnityEditor;
#endif


public partial class Menu : MonoBehaviour
{
    public GameObject pauseMenu;
    public GameObject pauseButton;
    public GameObject winMenu;
    public GameObject loseMenu;
    public AudioListener cameraAudioListener;

    // SFX
    [SerializeField] private AudioClip winSFX;
    [SerializeField] private AudioClip loseSFX;

    AudioSource sfx;

    /// <summary>
    /// Start hides every menu and shows only the pause button. It needs an AudioSource on this
    /// object for the win and lose sounds.
    /// </summary>
    void Start()
    {
        pauseMenu.SetActive(false);
        loseMenu.SetActive(false);
        winMenu.SetActive(false);
        pauseButton.SetActive(true);

        sfx = GetComponent<AudioSource>();
    }

    public void Restart()
    {
        // Time scale carries over across scene loads, so it is reset first. Otherwise a restart
        // from the paused or won state would begin frozen.
        Time.timeScale = 1;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// Only a win freezes time. On a loss the scene keeps running, and the camera's listener is
    /// switched on before the lose sound plays.
    /// </summary>
    public void GameOver(bool win)
    {
        if (win)
        {
            winMenu.SetActive(true);
            sfx.clip = winSFX;
            sfx.Play();
            Time.timeScale = 0;
        }
        else
        {
            cameraAudioListener.enabled = true;
            loseMenu.SetActive(true);
            sfx.clip = loseSFX;
            sfx.Play();
        }
        pauseButton.SetActive(false);
    }

    public void Quit()
    {
        // Goes back to the menu scene at index 0.
        SceneManager.LoadScene("MAIN MENU");
    }

    public void ExitGame()
    {
#if UNITY_EDITOR
        EditorApplication.isPlaying = false;
#endif
        Application.Quit();
    }
}
