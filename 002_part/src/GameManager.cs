using System.Collections.Generic;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    #region Singleton class: GameManager

    public static GameManager Instance { get; private set; }

    /// <summary>
    /// Keeps the first GameManager; later ones remove only this component, leaving their GameObject
    /// alive.
    /// </summary>
    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(this);
        }
    }

    void OnDestroy()
    {
        // Only the live instance clears the slot when destroyed.
        if (Instance == this)
        {
            Instance = null;
        }
    }

    #endregion

    public Menu menu;

    // Animal list excluding player
    public List<GameObject> AnimalList { get; private set; }
    public List<Transform> BumperList { get; private set; }
    public GameObject Player { get; private set; }

}
