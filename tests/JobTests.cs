/*
 * Checks each script through the shared Scene: drive motors, steering, wheel point velocity, the
 * yoke drag, both gradients with their tweens, and localization. xUnit makes a new instance, and
 * so a new Scene, for each test, but the engine settings and axes are static, so the constructor
 * resets Screen.width and the Vertical and Horizontal axes before sending the lifecycle messages.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

// One class: the engine's settings are static.
public class JobTests
{
    Scene scene = new Scene();

    public JobTests()
    {
        Screen.width = 640;
        CrossInput.SetAxis("Vertical", 0);
        CrossInput.SetAxis("Horizontal", 0);
        scene.Send("Awake", "OnEnable", "Start");
    }

    [Fact]
    public void DriveSetsMotorsFromVerticalInputAndZeroKeepsForward()
    {
        Assert.Equal("0 5000, 0 5000", scene.Motors());
        CrossInput.SetAxis("Vertical", -0.5f);
        scene.Step(1);
        Assert.Equal("250 -5000, 250 -5000", scene.Motors());
        CrossInput.SetAxis("Vertical", 0);
        scene.Step(1);
        Assert.Equal("0 5000, 0 5000", scene.Motors());
    }

    [Fact]
    public void SteerTurnsTheAxleByHorizontalInputAndReAimsTheHinge()
    {
        scene.Step(1);
        Assert.Equal("heading 0.0, axis (1.0, 0.0, 0.0)", scene.Steering());
        CrossInput.SetAxis("Horizontal", -0.5f);
        scene.Step(1);
        // Turning (1,0,0) by 345° about y gives (cos 345°, 0, −sin 345°) ≈ (0.97, 0, 0.26),
        // printed as (1.0, 0.0, 0.3).
        Assert.Equal("heading 345.0, axis (1.0, 0.0, 0.3)", scene.Steering());
    }

    [Fact]
    public void WheelLogsPointVelocityWithSpin()
    {
        var body = scene.truck.GetComponent<Rigidbody>();
        body.velocity = new Vector3(1, 0, 0);
        body.angularVelocity = Vector3.up;
        var log = new StringWriter();
        Console.SetOut(log);
        scene.Step(1);
        // Front wheel at (0,0,2): (1,0,0) + up × (0,0,2) = (3,0,0); rear wheel at (0,0,-2):
        // (1,0,0) + (−2,0,0) = (−1,0,0).
        Assert.Equal("(3.0, 0.0, 0.0)\n(-1.0, 0.0, 0.0)\n", log.ToString());
    }

    [Fact]
    public void YokeScalesMaxOnceClampsTheDragAndLettingGoResetsXAndHorizontalOnly()
    {
        scene.Send("OnEnable");
        Assert.Equal(50, scene.yoke.max);
        scene.yoke.OnDrag(new PointerEventData { position = new Vector2(665, 210) });
        // From rest (640,200) with max 50: 25/50 = 0.5 and 10/50 = 0.2, with a roll of −5° shown
        // as 355.
        Assert.Equal("(665.0, 210.0, 0.0) roll 355.0, Horizontal 0.5, Pitch 0.2", scene.Yoke());
        scene.yoke.OnDrag(new PointerEventData { position = new Vector2(900, 0) });
        // (900,0) is clamped to 50 each way, giving (690,150) and axes of ±1.
        Assert.Equal("(690.0, 150.0, 0.0) roll 350.0, Horizontal 1, Pitch -1", scene.Yoke());
        scene.yoke.OnEndDrag(null);
        Assert.Equal("(640.0, 150.0, 0.0) roll 0.0, Horizontal 0, Pitch -1", scene.Yoke());
    }

    [Fact]
    public void VerticalGradientFollowsYAndTheTweens()
    {
        Assert.Equal(new byte[] { 0, 255, 255, 255, 0, 0 }, Scene.Quad(scene.label).ConvertAll(c => c.r));
        scene.Step(1);
        // Alpha 0.5 × 255 = 127.5, which Math.Round takes to the even 128.
        Assert.Equal(new Color32(255, 0, 0, 128), Scene.Quad(scene.label)[1]);
    }

    [Fact]
    public void HorizontalGradientFollowsXAndTweensUnlessDisabled()
    {
        Assert.Equal(new byte[] { 0, 0, 255, 255, 255, 0 }, Scene.Quad(scene.bar).ConvertAll(c => c.r));
        scene.bar.gameObject.AddComponent<XTweenColor>().to = new Color(0, 0, 1);
        scene.bar.gameObject.AddComponent<XTweenAlpha>().to = 0;
        scene.Step(1);
        Assert.Equal(new Color32(0, 0, 255, 0), Scene.Quad(scene.bar)[2]);
        scene.bar.enabled = false;
        Assert.Equal(new Color32(255, 255, 255, 255), Scene.Quad(scene.bar)[0]);
    }

    [Fact]
    public void LocalizeFillsTextImageAndRawImageInDeviceLanguage()
    {
        Application.systemLanguage = SystemLanguage.Turkish;
        scene.Send("Awake");
        // Reset at once, since systemLanguage is static and would carry into the other tests.
        Application.systemLanguage = SystemLanguage.English;
        Assert.Equal("Kamyon bayrak bayrak", $"{scene.text.text} {scene.image.sprite.name} {scene.raw.texture.name}");
        Assert.Equal("Missing", XLocalization.Get(scene.root, "Missing"));
    }
}
