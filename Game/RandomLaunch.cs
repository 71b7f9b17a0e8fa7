/*
 * On Awake, gives the body a random rotation, launches it with a random thrust and spin, and plays
 * its sound on each collision.
 */
using System;
using UnityEngine;

public class RandomLaunch : MonoBehaviour
{
    [SerializeField] private float velocity;
    [SerializeField] [Range(0, 1)] private int rotationVelocity;
    private Rigidbody rb;
    private AudioSource audio;

    void Awake()
    {
        Time.timeScale = 1;
        rb = GetComponent<Rigidbody>();
        audio = GetComponent<AudioSource>();

        System.Random rand = new System.Random();
        rb.rotation = Quaternion.Euler(rand.Next(0, 360), rand.Next(0, 360), rand.Next(0, 360));
        // Uses the quaternion's x, y and z components rather than the Euler angles.
        Vector3 direction = new Vector3(rb.rotation.x, rb.rotation.y, rb.rotation.z).normalized;

        // Scales velocity by 0.5 to 1.5, so a velocity of 10 gives a thrust of 5 to 15.
        float thrust = velocity * ((float)(0.5 + rand.NextDouble() * (1.5 - 0.5)));
        rb.AddForce(direction * thrust, ForceMode.VelocityChange);
        rb.AddTorque((float)rand.NextDouble(), (float)rand.NextDouble(), (float)rand.NextDouble(), ForceMode.VelocityChange);
    }

    void OnCollisionEnter()
    {
        audio.Play();
    }
}
