// Small replacement for the store asset SmoothShakeFree, not its code: shakes an object's position
// around where it stands for a preset's duration, then puts it back.
using System.Collections;
using UnityEngine;

namespace SmoothShakeFree
{
    public class SmoothShakeFreePreset : ScriptableObject
    {
        public float duration = 0.5f;
        public float strength = 0.1f;
    }

    public class SmoothShake : MonoBehaviour
    {
        readonly SmoothShakeFreePreset defaultPreset = new SmoothShakeFreePreset();
        Coroutine shaking;
        Vector3 offset;

        public bool isShaking => shaking != null && !shaking.done;

        public void StartShake() => StartShake(defaultPreset);

        public void StartShake(SmoothShakeFreePreset preset)
        {
            if (isShaking)
            {
                StopCoroutine(shaking);
            }
            shaking = StartCoroutine(Shake(preset != null ? preset : defaultPreset));
        }

        // Runs on scaled time: while time stands still, so does the shake.
        IEnumerator Shake(SmoothShakeFreePreset preset)
        {
            for (float end = Time.time + preset.duration; Time.time < end; )
            {
                if (Time.deltaTime > 0)
                {
                    transform.position -= offset;
                    offset = new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-1f, 1f)) * preset.strength;
                    transform.position += offset;
                }
                yield return null;
            }
            transform.position -= offset;
            offset = Vector3.zero;
        }
    }
}
