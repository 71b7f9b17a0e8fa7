/*
 * Start collects all objects tagged Character Selector; the other class only logs on OnClick, and
 * neither does more.
 */
using System.Collections.Generic;
using UnityEngine;

public class NewMonoBehaviourScript : MonoBehaviour
{
    private void OnClick()
    {
        Debug.Log("clicked");
    }
}
public class CharacterSelectMenu : MonoBehaviour
{
    List<GameObject> characterButtons;
    
    void Start()
    {
        characterButtons = new List<GameObject>(GameObject.FindGameObjectsWithTag("Character Selector"));
    }

    void Update()
    {
        
    }
}
