/*
 * Drives the vehicle editor end to end. A camera trigger frames the vehicle after a delay, and
 * Space lifts the vehicle and freezes its body and collider. Dragging a wheel moves that wheel's
 * joint anchor, and leaving the editor restores physics and makes the vehicle the camera's single
 * target.
 */
using Com.LuisPedroFonseca.ProCamera2D;
using UnityEngine;
using Xunit;

public class EditorTests : GameTest
{
    [Fact]
    public void EditorFramesTheVehicleLiftsItAndMovesAWheelAnchor()
    {
        var cam = Scenes.Make("Camera");
        cam.tag = "MainCamera";
        var camera = cam.AddComponent<Camera>();
        var trigger = Scenes.Child<TriggerCamera>(cam.transform, "Trigger");
        var pro = trigger.proCam = cam.AddComponent<ProCamera2D>();
        trigger.collTrigger = trigger.gameObject.AddComponent<BoxCollider2D>();
        trigger.transSpawn = new Transform[0];
        trigger.sizeNormal = 6;
        cam.AddComponent<GameControl>().triggerCamera = trigger;
        cam.SetActive(true);
        var vehicle = Scenes.Make("Vehicle");
        vehicle.transform.position = new Vector3(3, 1);
        var joints = new[] { vehicle.AddComponent<WheelJoint2D>(), vehicle.AddComponent<WheelJoint2D>() };
        var body = vehicle.AddComponent<Rigidbody2D>();
        var box = vehicle.AddComponent<BoxCollider2D>();
        var editor = Scenes.Child<EditorControl>(vehicle.transform, "Editor");
        editor.VehicleEditor = vehicle.transform;
        editor.rg2ds = new[] { body };
        editor.BoxColls = new Collider2D[] { box };
        editor.wheels = new[] { Scenes.Child<TouchScript>(vehicle.transform, "Wheel0"), Scenes.Child<TouchScript>(vehicle.transform, "Wheel1") };
        vehicle.SetActive(true);
        // Even with Time.timeScale at 0, the vehicle becomes a camera target between 0.9 and 1.1
        // seconds of running, framed at the trigger's sizeNormal of 6.
        Time.timeScale = 0;
        Engine.Run(0.9f);
        Assert.Empty(pro.targets);
        Engine.Run(0.2f);
        Assert.Equal(Vector2.zero, pro.targets[vehicle.transform]);
        Assert.Equal(6, camera.orthographicSize);

        Time.timeScale = 1;
        Input.Set(KeyCode.Space, true);
        Engine.Step();
        Assert.Equal(new Vector3(3, 6), vehicle.transform.position);
        Assert.True(body.isKinematic);
        Assert.False(box.enabled);
        var wheel = editor.wheels[1];
        wheel.SendMessage("OnMouseDown");
        // Orthographic size 6 spreads 12 world units over 1080 pixels, which is 90 px per unit. So
        // 90 px right of and 180 px below the screen centre is an offset of (1, -2), and the
        // anchor (1, -2) below equals the wheel's (4, 4) minus the vehicle's (3, 6).
        Input.mousePosition = new Vector3(960 + 90, 540 - 180);
        Input.Set(0, true);
        Engine.Step();
        Assert.Equal(new Vector3(4, 4), wheel.transform.position);
        Input.Set(0, false);
        Engine.Step();
        Assert.Equal(new Vector2(1, -2), joints[1].anchor);
        Assert.Equal(Vector2.zero, joints[0].anchor);

        // Both calls are needed: the editor call gives back the body and collider, and the trigger
        // call puts the vehicle back into the camera's targets.
        editor.ExitEditorMode();
        trigger.OnExitEditorMode(vehicle.transform);
        Assert.False(body.isKinematic);
        Assert.True(box.enabled);
        Assert.Equal(new Vector2(2, -0.5f), Assert.Single(pro.targets).Value);
    }
}
