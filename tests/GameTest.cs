/*
 * Base for every test class. xUnit builds a new instance per test, so the constructor clears the
 * engine and each static store the tests read. The assembly attribute stops tests from running in
 * parallel on that shared state.
 */
using Facebook.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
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
        SceneManager.requestedScene = -1;
    }

    protected static T Find<T>() where T : Object => Scenes.Find<T>();
    protected static int Count<T>() where T : Object => Scenes.Count<T>();

    /// <summary>
    /// Reads a non-public instance field by name. A wrong name makes GetField return null, and
    /// GetValue then throws.
    /// </summary>
    protected static T Get<T>(object target, string field) =>
        (T)target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(target);
}
