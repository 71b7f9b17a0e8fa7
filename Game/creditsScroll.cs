using UnityEngine;

public class creditsScroll : MonoBehaviour
{
    [SerializeField]
    private float speed;

    // Update is called once per frame
    void Update()
    {
        // Moves up at speed units per second, in local space.
        transform.Translate(0, speed * Time.deltaTime, 0f);
    }
}
