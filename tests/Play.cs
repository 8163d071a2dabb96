using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The tests share the engine's static state, so none run in parallel.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the example's host as a player would: its scenes, its commands.
/// </summary>
public class Play
{
    protected StringWriter output = new StringWriter();
    protected Host host;

    public Play()
    {
        host = new Host(output);
    }

    protected void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            host.Run(line);
        }
    }

    protected void Level(int index)
    {
        Run("send Menu LoadByIndex " + index, "1");
    }

    // Any object of the scene, active or not.
    protected static GameObject Object(string name)
    {
        return Engine.Objects.First(o => o.name == name);
    }

    protected static T Get<T>(string name)
    {
        return Object(name).GetComponent<T>();
    }

    protected static void Place(string name, float x, float y, float z)
    {
        Object(name).transform.position = new Vector3(x, y, z);
    }

    protected static int Scene => SceneManager.GetActiveScene().buildIndex;

    protected static SCR_Battery Battery => Get<SCR_Battery>("Player");
}
