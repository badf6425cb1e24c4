using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
    protected StringWriter output = new StringWriter();

    /// <summary>
    /// Each test starts with an empty engine and prefs that have no file, so nothing is saved to
    /// disk.
    /// </summary>
    protected GameTest()
    {
        Restart(null);
        System.Console.SetOut(output);
        Player.Register();
    }

    protected static void Restart(string prefsFile)
    {
        Engine.Reset();
        Manager.instance = null;
        PlayerPrefs.Load(prefsFile);
    }

    protected static T Find<T>(string name)
    {
        return Engine.objects.First(o => o.activeInHierarchy && o.name == name).GetComponent<T>();
    }
}
