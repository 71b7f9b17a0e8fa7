/*
 * Singleton trigger volume: an Animal-tagged object entering it gets a particle burst at its
 * position, is destroyed and plays a sound, and AnimalDeathEvent is raised with that object so
 * listeners can drop it.
 */
using UnityEngine;
using UnityEngine.Events;

public partial class DeathZone : MonoBehaviour
{
    [SerializeField]
    private ParticleSystem deathParticle;

    AudioSource deathSound;
    public UnityEvent<GameObject> AnimalDeathEvent { get; private set; } = new UnityEvent<GameObject>();

    public static DeathZone Instance {get; private set;} // property

    private DeathZone() { }
    private void Awake() {
        deathSound = GetComponentInChildren<AudioSource>();
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("Animal")) {
            deathParticle.transform.position = other.transform.position;
            deathParticle.Play();
            // Destroy takes effect at the end of the frame, so listeners still receive a live
            // reference.
            Destroy(other.gameObject);
            deathSound.Play();
            AnimalDeathEvent.Invoke(other.gameObject);

        }
    }
}
