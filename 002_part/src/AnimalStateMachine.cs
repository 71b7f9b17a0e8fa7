using UnityEngine;

public class AnimalStateMachine : MonoBehaviour
{
    /// <summary>
    /// Separate enum state; nothing shown here reads it.
    /// </summary>
    public enum AnimalState
    {
        ROLLING,
        BOOSTED,
        BOUNCED
    }
    public AnimalState currentState = AnimalState.ROLLING;
}
