/*
 * Exercises several small scene components on their own: a star pickup's animation and sound, a
 * per-body-part config lookup, drag-direction classification, a prefab spawner driven by mouse
 * input, and three SDK example menus. Each test builds its objects with the shared Scenes helpers,
 * activates them, and advances the engine by single steps or by seconds. It then asserts on
 * component state, recorded audio, drawn GUI labels and the log view.
 */
using System.Linq;
using Facebook.Unity;
using Facebook.Unity.Example;
using UI.Pagination;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class OtherTests : GameTest
{
    [Fact]
    public void StarShowsWithItsSoundAndStopsAtTheEnd()
    {
        Scenes.BuildMenu();
        var star = Scenes.Make("Star");
        var anim = star.AddComponent<Animator>();
        // The animator starts disabled so the assertion after showStar shows that this call turned
        // it on. OnShowStar is then expected to turn it off again, ending the animation.
        anim.enabled = false;
        var pickup = star.AddComponent<StarAnimPickUp>().Set("anim", anim);
        pickup.showStar();
        Assert.True(star.activeSelf && anim.enabled);
        Assert.Equal(new[] { "star" }, AudioSource.played);
        pickup.OnShowStar();
        Assert.False(anim.enabled);
    }

    [Fact]
    public void ConfigGivesTheEntryOfEachBodyPart()
    {
        var g = Scenes.Make("Config");
        var config = g.AddComponent<StickmanAhihiConfig>();
        // Ten entries fill the array before activation, so every index used in the table below
        // exists.
        config._CONFIGS = Enumerable.Range(0, 10).Select(i => new CONFIG()).ToArray();
        g.SetActive(true);
        var parts = new[] { "HEAD", "SPINE", "SPINE I", "SPINE II", "HAND A", "HAND B", "HANDII A", "HANDII B", "LEG A", "LEG B",
            "LEGII A", "LEGII B", "FOOT A", "FOOT B", "HANDII A_contact", "TAIL" };
        // The two arrays pair up by position. A and B sides share one entry, so 16 names map onto
        // 10 configs, and "TAIL" reuses entry 1 just like "SPINE".
        var index = new[] { 0, 1, 2, 3, 4, 4, 5, 5, 6, 6, 7, 7, 8, 8, 9, 1 };
        Assert.Equal(index.Select(i => config._CONFIGS[i]), parts.Select(StickmanAhihiConfig._Config.config));
    }

    /// <summary>
    /// The cases fix the rule: (3,-5) has the larger y magnitude, giving Vertical; (-4,2) gives
    /// Horizontal. Equal magnitudes of 2 and -2 give None, so signs are ignored and a tie picks
    /// neither plane.
    /// </summary>
    [Theory]
    [InlineData(3, -5, DragEventAnalysis.eDragPlane.Vertical)]
    [InlineData(-4, 2, DragEventAnalysis.eDragPlane.Horizontal)]
    [InlineData(2, -2, DragEventAnalysis.eDragPlane.None)]
    public void DragPlaneComesFromTheLargerDelta(float x, float y, DragEventAnalysis.eDragPlane plane)
    {
        Assert.Equal(plane, new DragEventAnalysis(new PointerEventData { delta = new Vector2(x, y) }).DragPlane);
    }

    [Fact]
    public void SpawnerSpawnsAtItsPlaceOnEachRelease()
    {
        var g = Scenes.Make("Spawner");
        g.transform.position = new Vector3(3, 4);
        g.transform.rotation = Quaternion.Euler(0, 0, 30);
        var prefab = Scenes.Prefab("Crate");
        prefab.AddComponent<BoxCollider2D>();
        g.AddComponent<NestedPrefabSampleSpawner>().prefabToSpawn = prefab;
        g.SetActive(true);
        // Holding button 0 for 0.1 s spawns nothing. The crate appears only after the release, so
        // the spawner reacts to the button going up.
        Input.Set(0, true);
        Engine.Run(0.1f);
        Assert.Equal(0, Count<BoxCollider2D>());
        Input.Set(0, false);
        Engine.Run(0.1f);
        // Single also proves that one release makes exactly one crate, placed at the spawner's
        // (3,4) and at its 30 degree z rotation.
        var crate = Assert.Single(Object.FindObjectsOfType<BoxCollider2D>()).transform;
        Assert.Equal(new Vector3(3, 4), crate.position);
        Assert.Equal(30, crate.rotation.eulerAngles.z);
    }

    [Fact]
    public void FacebookMenusDrawTheirButtonsAndShowResults()
    {
        var g = Scenes.Make("Menus");
        var token = g.AddComponent<AccessTokenMenu>();
        var events = g.AddComponent<AppEvents>();
        var links = g.AddComponent<AppLinks>();
        g.SetActive(true);
        Engine.Step();
        Assert.Equal(new[] { "Refresh Access Token", "Log FB App Event", "Get App Link" }, GUILayout.drawn);
        GUILayout.Click("Refresh Access Token");
        Engine.Step();
        // The refresh result here starts with Error and is also the last line written to the log
        // view.
        Assert.StartsWith("Error", token.Status);
        Assert.Equal(token.Status, LogView.logs.Last());
        // Once an app id is set, the event log line ends with an analytics path built from that
        // id.
        FB.AppId = "123";
        GUILayout.Click("Log FB App Event");
        Engine.Step();
        Assert.Equal("Logged FB.AppEvent", events.Status);
        var e = Assert.Single(FB.events);
        Assert.Equal(("fb_mobile_achievement_unlocked", null), (e.name, e.valueToSum));
        Assert.Equal("Clicked 'Log AppEvent' button", e.parameters[AppEventParameterName.Description]);
        Assert.EndsWith("/analytics/123", LogView.logs.Last());
        GUILayout.Click("Get App Link");
        Engine.Step();
        Assert.StartsWith("Success", links.Status);
        // Setting the mobile flag makes the menu draw the extra deferred-link button. The flag is
        // set back before the asserts so later tests see the non-mobile value.
        Constants.IsMobile = true;
        // Clearing Status ensures the Success checked below comes from the deferred fetch and not
        // from the earlier Get App Link.
        links.Status = null;
        GUILayout.Click("Fetch Deferred App Link");
        Engine.Step();
        Constants.IsMobile = false;
        Assert.Contains("Fetch Deferred App Link", GUILayout.drawn);
        Assert.StartsWith("Success", links.Status);
    }
}
