/*
 * Singleton that tracks the match. At Start it gathers every animal with a state manager, picks
 * the one with a PlayerController as Player, collects all Bumper-tagged transforms and hands out
 * models. It listens to DeathZone's death event to remove animals, ending the game as a loss when
 * the player dies and as a win when only the player remains.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public partial class GameManager : MonoBehaviour
{
    // list of all animals
    public static GameManager Instance { get; private set; }
    public List<GameObject> AnimalList { get; private set; }
    public List<Transform> BumperList { get; private set; } = new List<Transform>(); 
    public GameObject Player { get; private set; }
    public Menu menu;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(this);
        }
    }

    private void Start()
    {
        menu = FindAnyObjectByType<Menu>();
        AnimalList = FindObjectsByType<AnimalStateManager>(FindObjectsSortMode.None).Select(a => a.gameObject).ToList();
        // First throws if no animal has a PlayerController.
        Player = AnimalList.First(a => a.GetComponent<PlayerController>() != null);


        BumperList = FindObjectsByType<Transform>(FindObjectsSortMode.None).Where(t => t.CompareTag("Bumper")).ToList();


        // subscribe to OnAnimalDeath event
        DeathZone.Instance.AnimalDeathEvent.AddListener(RemoveAnimalFromGame);
        // Needs at least one model per animal: the first loaded model goes to the player, and the
        // rest are shuffled by sorting on fresh GUIDs and dealt one per enemy; e.g. 5 models and 4
        // animals leave one model unused.
        if(CharacterLoader.Instance != null && CharacterLoader.Instance.Characters != null && CharacterLoader.Instance.Characters.Count >= AnimalList.Count) { // if you have enough models
            Queue<GameObject> characterQueue = new(CharacterLoader.Instance.Characters);
            CharacterLoader.InstantiateModel(characterQueue.Dequeue(), Player);
            characterQueue = new Queue<GameObject>(characterQueue.OrderBy(_ => System.Guid.NewGuid()));
            AnimalList.Where(animal => animal.GetComponent<EnemyPhysics>() != null).ToList().ForEach(enemy => {CharacterLoader.InstantiateModel(characterQueue.Dequeue(), enemy); });
        } else
        {
            Debug.LogWarning("not enough custom models for all characters");   
        }
    }

    private void Destroy() {
        DeathZone.Instance.AnimalDeathEvent.RemoveAllListeners();
    }

    private void RemoveAnimalFromGame(GameObject animal)
    {
        // remove animal from animalList
        GameObject animalToGo = AnimalList.Find(a => a.gameObject == animal)?.gameObject;

        if (animalToGo != null)
        {
            AnimalList.Remove(animalToGo);
        }

        if (animalToGo != null && animalToGo.GetComponent<PlayerController>() != null)
        {
            Lose();
        }

        
        // Checked after removal, so the player's own death never also counts as a win here.
        if(AnimalList.Count == 1 && AnimalList[0].GetComponent<PlayerController>() != null)
        {
            Win();
        }
    }

    private void Win()
    {
        menu.GameOver(true);
    }

    private void Lose()
    {
        menu.GameOver(false);
    }
}
