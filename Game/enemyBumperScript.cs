/*
 * Plays this object's audio whenever an Animal-tagged object collides with it.
 */
using UnityEngine;

public class enemyBumperScript : MonoBehaviour
{
    AudioSource sfx;

    void Awake()
    {
        sfx = GetComponent<AudioSource>();
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Animal")
        {
            sfx.Play();
        }
    }
}
