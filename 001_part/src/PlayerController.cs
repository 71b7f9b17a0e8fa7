using UnityEngine;
using UnityEngine.InputSystem;

/// <summary>
/// OnMove receives input messages from PlayerInput on this object.
/// </summary>
[RequireComponent(typeof(PlayerInput))]
public class PlayerController : MonoBehaviour
{
    private Vector2 _movementVector = Vector2.zero;

    private void OnMove(InputValue movementValue) // New Unity Input System
    {
        _movementVector = movementValue.Get<Vector2>();
    }
    /// <summary>
    /// Stick X maps to world X and stick Y to world Z; there is no vertical component.
    /// </summary>
    public Vector3 Direction =>  new Vector3(_movementVector.x, 0, _movementVector.y);
}
