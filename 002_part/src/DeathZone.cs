using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Raises an event when an "Animal"-tagged object touches this collider.
/// </summary>
public class DeathZone : MonoBehaviour
{
    #region Singleton class: DeathZone
    
    public static DeathZone Instance { get; private set; }

    private void Awake()
    {
        // Unlike the other singletons, the last DeathZone to wake overwrites Instance.
        Instance = this;
    }

    #endregion

    #region Unity event declaration

    public UnityEvent<GameObject> AnimalDeathEvent { get; private set; } = new UnityEvent<GameObject>();
    #endregion

    #region Built-in methods

    private void OnCollisionEnter(Collision collision)
    {
        GameObject hit = collision.gameObject;
        if (hit.gameObject.CompareTag("Animal"))
        {
            Debug.Log("Animal fell off the arena");
            // Listeners get the fallen object itself and compare it with their own GameObject.
            AnimalDeathEvent.Invoke(hit);
        }
    }

    #endregion
}
