using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine and the scripts keep static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh, as a new run: an empty world, no saved settings, the scripts' statics as at launch.
public abstract class World
{
    protected World()
    {
        // Engine first, then prefs, then statics, so nothing left from the previous test can leak
        // in.
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        foreach (FieldInfo field in typeof(gameMenu).Assembly.GetTypes().SelectMany(type => type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
        {
            // Value types go to their zero value and references to null.
            field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
        }
    }

    // an object that physics contacts reach
    protected static GameObject Thing(string name, string tag = "Untagged")
    {
        GameObject obj = Scenes.Make(name);
        obj.tag = tag;
        // Without a collider, physics contacts would not reach the object.
        obj.AddComponent<Collider>();
        return obj;
    }

    protected static void AssertNear(Vector3 expected, Vector3 actual)
    {
        // Sums the per-axis differences, so 0.0004 off on each axis (0.0012 in total) fails.
        Assert.True(Math.Abs(expected.x - actual.x) + Math.Abs(expected.y - actual.y) + Math.Abs(expected.z - actual.z) < 1e-3, $"expected {expected}, got {actual}");
    }
}
