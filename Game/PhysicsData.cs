/*
 * Holds shared tuning values for player and enemy movement, animal and bumper bumping, and enemy
 * and animal AI in one asset made from the Create menu. Inspector headers group the fields, and
 * only the animal AI fields declare defaults; the rest start at zero.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "PhysicsData", menuName = "Scriptable Objects/PhysicsData")]
public class PhysicsData : ScriptableObject
{
    [Header("Player stats")]
    [SerializeField] public float playerBaseSpeed;
    [SerializeField] public float playerBouncingSpeed;
    [SerializeField] public float playerBouncingTimeSeconds;
    [SerializeField] public float playerRollingMaxVelocity;

    [Header("Enemy stats")]
    [SerializeField] public float enemyBaseSpeed;
    [SerializeField] public float enemyBouncingSpeed;
    [SerializeField] public float enemyBouncingTimeSeconds;
    [SerializeField] public float EnemyRollingMaxVelocity;

    [Header("Animal bumping")]
    [SerializeField] public bool useAnimalForce;
    [SerializeField] public float winningAnimalBumpForce;
    [SerializeField] public float losingAnimalBumpForce;

    [Header("Bumper bumping")]
    [SerializeField] public bool useBumperForce;
    [SerializeField] public float bumperForce;

    [Header("Enemy AI")]
    [Tooltip("How often an enemy changes target")]
    [SerializeField] public float targetSwitchSeconds;
    [Tooltip("If not selected, picks the closest target")]
    [SerializeField] public bool  pickRandomTarget;

    [Header("Animal AI")]
    [SerializeField] public float minSwitchTime = 8f;
    [SerializeField] public float maxSwitchTime = 3f;
    [SerializeField] public float animalFleeDuration = 2f;
}
