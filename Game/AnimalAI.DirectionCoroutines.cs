using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public partial class AnimalAI : MonoBehaviour
{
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

        SwitchToNewTarget();
        directionCoroutine = StartCoroutine(updateDirectionCoroutine());
    }

    private IEnumerator updateDirectionCoroutine()
    {
        while (true)
        {
            // Picks a new random interval from 5 to 10 seconds on every loop.
            yield return new WaitForSeconds(Random.Range(5f, 10f));
            SwitchToNewTarget();
        }
    }

    // Changes direction to run away for a seconds time
    private IEnumerator fleeCoroutine(float duration)
    {
        // Picks the flee direction first, then stops the periodic changes so they cannot override
        // it.
        SwitchToNewTarget();

        // Stop the routine for the specified time. Follow the new direction only
        if (directionCoroutine != null)
        {
            StopCoroutine(directionCoroutine);
        }
        // The periodic coroutine resumes only after the whole duration has passed.
        yield return new WaitForSeconds(duration);
        
        // Resume with normal directions
        SwitchToNewTarget();
        directionCoroutine = StartCoroutine(updateDirectionCoroutine());
    }
}
