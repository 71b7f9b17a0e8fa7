/*
 * On a collision with an Animal-tagged object, plays this object's audio and shakes the camera
 * carrying CameraMovement, using the preset set in the inspector.
 */
using SmoothShakeFree;
using UnityEngine;

public class animalBumperScript : MonoBehaviour
{
    [SerializeField] private SmoothShakeFreePreset cameraShakePreset;
    SmoothShake cameraShake;
    AudioSource sfx;

    void Awake()
    {
        sfx = GetComponent<AudioSource>();
        cameraShake = FindFirstObjectByType<CameraMovement>().gameObject.GetComponent<SmoothShake>();
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Animal")
        {
            sfx.Play();
            cameraShake.StartShake(cameraShakePreset);
        }

    }
}
