/*
 * Keeps a single loader instance; when loadCharacters is set, it survives scene loads and holds
 * every prefab under the Fat_animals resources folder.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public partial class CharacterLoader : MonoBehaviour
{
    [SerializeField]
    private bool loadCharacters;
    public static CharacterLoader Instance { get; private set; }

    public List<GameObject> Characters { get; private set; }

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            // On a duplicate, only this component is removed, not its object.
            Destroy(this);
            return;
        }

        if (loadCharacters)
        {
            DontDestroyOnLoad(gameObject);
            Characters = Resources.LoadAll<GameObject>("Fat_animals").ToList();
        }
    }
}
