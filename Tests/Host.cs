using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the game through Play, as typed commands would.
static class Host
{
    public static PhysicsData Data => Resources.Load<PhysicsData>("PhysicsData");

    public static void Arena()
    {
        Play.Start();
        Play.Run("click Menu LoadScene 1");
        Wait(0.1f);
    }

    public static void Wait(float seconds) => Play.Run("wait " + seconds.ToString(CultureInfo.InvariantCulture));

    public static GameObject Find(string name) => GameObject.Find(name);

    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    // A serialized or private field, as the inspector shows it.
    public static T Field<T>(object target, string name) =>
        (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);

    // What the game prints while the action runs.
    public static string Log(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }
}
