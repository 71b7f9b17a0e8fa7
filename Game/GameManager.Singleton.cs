/*
 * Clears the static Instance on destroy, but only when this object is the one stored there.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class GameManager : MonoBehaviour
{
    #region Singleton class: GameManager

    void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    #endregion
}
