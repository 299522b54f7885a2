using Facebook.Unity;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene with nothing saved.
public abstract class GameTest
{
    protected GameTest()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        AudioSource.played.Clear();
        FB.events.Clear();
        Screen.width = 1920;
        Screen.height = 1080;
        Logic.VehicleIndex = 0;
        Logic.isIdle = false;
    }

    protected static T Find<T>() where T : Object => Scenes.Find<T>();
    protected static int Count<T>() where T : Object => Scenes.Count<T>();
}
