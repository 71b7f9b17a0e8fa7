using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public partial class AnimalAI : MonoBehaviour
{
    /// <summary>
    /// A zero target gives a zero direction, so the animal applies no force.
    /// </summary>
    public Vector3 Direction => currentTarget.normalized;

    private Coroutine directionCoroutine;

    private IEnumerator Setup()
    {
        // We need an enemy list to watch out for
        GameManager gameManager = GameManager.Instance;
        // Polls every half second until GameManager exists, because its Awake may not have run
        // yet.
        while (gameManager == null)
        {
            yield return new WaitForSeconds(0.5f);
            gameManager = GameManager.Instance;
        }

        updateDirection();
        directionCoroutine = StartCoroutine(updateDirectionCoroutine());
    }

    private IEnumerator updateDirectionCoroutine()
    {
        while (true)
        {
            // Picks a new random interval from 5 to 10 seconds on every loop.
            yield return new WaitForSeconds(Random.Range(5f, 10f));
            updateDirection();
        }
    }

    // Changes direction to run away for a seconds time
    private IEnumerator fleeCoroutine(float duration)
    {
        // Picks the flee direction first, then stops the periodic changes so they cannot override
        // it.
        updateDirection();

        // Stop the routine for the specified time. Follow the new direction only
        if (directionCoroutine != null)
        {
            StopCoroutine(directionCoroutine);
        }
        // The periodic coroutine resumes only after the whole duration has passed.
        yield return new WaitForSeconds(duration);
        
        // Resume with normal directions
        updateDirection();
        directionCoroutine = StartCoroutine(updateDirectionCoroutine());
    }

    private IEnumerator Start()
    {
        // Every animal listens to the same event and reacts only when it is the one that fell.
        DeathZone.Instance.AnimalDeathEvent.AddListener((GameObject animal) =>
        {
            // This animal fell off, it shouldn't exist anymore
            if (animal == gameObject)
            {
                // Removes only this AI component; the GameObject and its physics stay.
                Destroy(this);
            }
        });
        yield break;
    }
}
