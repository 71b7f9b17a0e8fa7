/*
 * Clears the static instance when this loader is destroyed, and spawns character models under a
 * parent, moving every object in a non-player model's hierarchy onto the Animal layer.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class CharacterLoader : MonoBehaviour
{
    #region Singleton class: CharacterLoader

    void OnDestroy()
    {
        // Only the object stored in Instance clears it, so destroying a duplicate leaves the live
        // one in place.
        if (Instance == this)
        {
            Instance = null;
        }
    }
    #endregion

    // Called in gameManager
    public static void InstantiateModel(GameObject model, GameObject parent)
    {
        GameObject instantiated = Instantiate(model, parent.transform);

        // Players keep their layer
        if (parent.GetComponent<PlayerController>() == null)
        {
            // It's an animal, set layer
            SetLayerRecursively(instantiated, LayerMask.NameToLayer("Animal"));
        }
    }

    static void SetLayerRecursively(GameObject obj, int layer)
    {
        obj.layer = layer;
        foreach (Transform child in obj.transform)
        {
            SetLayerRecursively(child.gameObject, layer);
        }
    }
}
