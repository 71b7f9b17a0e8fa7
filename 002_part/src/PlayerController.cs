using UnityEngine;
using UnityEngine.InputSystem;

/// <summary>
/// We use the Unity Input System Destop Keyboard template
/// to assign the player controller character controller
/// </summary>
[RequireComponent(typeof(PlayerInput))]
public partial class PlayerController : MonoBehaviour
{
    /// <summary>
    /// Read-only view of the player's current input direction.
    /// </summary>
    public Vector3 Direction => currentDirection;
}
