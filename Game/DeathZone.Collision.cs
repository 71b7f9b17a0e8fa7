/*
 * Raises AnimalDeathEvent with the colliding object when something tagged Animal touches this
 * zone's collider, and ignores other collisions.
 */
using UnityEngine;
using UnityEngine.Events;

public partial class DeathZone : MonoBehaviour
{
    #region Built-in methods

    private void OnCollisionEnter(Collision collision)
    {
        GameObject hit = collision.gameObject;
        if (hit.gameObject.CompareTag("Animal"))
        {
            Debug.Log("Animal fell off the arena");
            AnimalDeathEvent.Invoke(hit);
        }
    }

    #endregion
}
