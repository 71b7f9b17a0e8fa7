using UnityEngine;
using UnityEngine.InputSystem;

/// <summary>
/// OnMove receives input messages from PlayerInput on this object.
/// We use the Unity Input System Destop Keyboard template
/// to assign the player controller character controller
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
    /// Read-only view of the player's current input direction.
    /// Stick X maps to world X and stick Y to world Z; there is no vertical component.
    /// </summary>
    public Vector3 Direction =>  new Vector3(_movementVector.x, 0, _movementVector.y);
}
