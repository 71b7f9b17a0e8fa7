/*
 * On a hit from an Animal-tagged object, shakes this bumper with its own SmoothShake component and
 * plays its audio source.
 */
using SmoothShakeFree;
using UnityEngine;

public class bumperScript : MonoBehaviour
{
    
    SmoothShake shake;
    SmoothShake cameraShake;
    AudioSource sfx;

    void Awake()
    {
        shake = GetComponent<SmoothShake>();
        cameraShake = FindFirstObjectByType<CameraMovement>().gameObject.GetComponent<SmoothShake>();
        sfx = GetComponent<AudioSource>();
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Animal")
        {
            shake.StartShake();
            sfx.Play();
        }
        
    }
}
