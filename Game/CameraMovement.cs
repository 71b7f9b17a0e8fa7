/*
 * Follows the player across the ground plane, keeping the camera's starting horizontal offset and
 * fixed height, and eases toward that spot each physics step.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour
{
    [SerializeField]
    private float smoothness = 1f;
    private Vector3 startingPosition;

    private Transform player;

    private void Start() {
        player = FindFirstObjectByType<PlayerController>().gameObject.transform;
        // x and z hold the offset from the player, while y is the absolute starting height.
        startingPosition = new Vector3(gameObject.transform.position.x - player.position.x, gameObject.transform.position.y, gameObject.transform.position.z - player.position.z);
    }

    private void FixedUpdate()
    {   if (player != null)
        {   
            Vector3 position = player.position + startingPosition;
            position.y = startingPosition.y;
            transform.position = Vector3.Lerp (transform.position,
                                    position, Time.deltaTime * smoothness);
        }
    }
}
