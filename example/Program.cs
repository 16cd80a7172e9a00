// The start: plays the engine's part for one scene and prints what each script did.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// Builds one scene, sends the lifecycle messages by hand, sets input axes and runs one half-second
// step, drags the yoke and lets go, then prints motors, steering, yoke state, gradient colours and
// localized values. Scripts share only static settings and CrossInput, so those are set before the
// messages that read them.
Screen.width = 640;
var scene = new Scene();
scene.Send("Awake", "OnEnable", "Start");
// A spin of 1 about y: GetPointVelocity at the front wheel, world (0,0,2), gives up × (0,0,2) =
// (2,0,0).
scene.truck.GetComponent<Rigidbody>().angularVelocity = Vector3.up;
CrossInput.SetAxis("Vertical", -0.5f);
CrossInput.SetAxis("Horizontal", 0.5f);
scene.Step(0.5f);
// From the rest point (640,200) with max at 50, as the tests expect at width 640: 25 right gives
// Horizontal 0.5 and roll 355, and 20 up gives Pitch 0.4; this overwrites the Horizontal set
// above.
scene.yoke.OnDrag(new PointerEventData { position = new Vector2(665, 220) });
// Read before letting go, which moves x back to 640 and zeroes roll and Horizontal but keeps y and
// Pitch.
var dragged = scene.Yoke();
scene.yoke.OnEndDrag(null);
Console.WriteLine($"motors (force, target velocity): {scene.Motors()}\nsteering: {scene.Steering()}\nyoke dragged: {dragged}\nlet go: {scene.Yoke()}");
Console.WriteLine($"label: {string.Join(" ", Scene.Quad(scene.label))}\nbar: {string.Join(" ", Scene.Quad(scene.bar))}");
Console.WriteLine($"text {scene.text.text}, sprite {scene.image.sprite.name}, texture {scene.raw.texture.name}");

public class Scene
{
    public GameObject root = new GameObject("Scene");
    public Truck truck;
    public Transform axle;
    public YokePad yoke;
    public XGradient label;
    public XHGradient bar;
    public Text text;
    public Image image;
    public RawImage raw;

    public Scene()
    {
        truck = Make("Truck").AddComponent<Truck>();
        truck.gameObject.AddComponent<Rigidbody>();
        axle = Make("Axle", truck.transform).transform;
        axle.localPosition = new Vector3(0, 0, 2);
        // The front wheel sits under the axle and is the only entry in torot, which Steering
        // reads; Motors lists it before the rear wheel, since the depth-first search reaches Axle
        // first.
        truck.torot = new[] { Wheel("Front", axle) };
        Wheel("Rear", truck.transform).localPosition = new Vector3(0, 0, -2);
        yoke = Make("Yoke").AddComponent<YokePad>();
        // Set before OnEnable; the tests expect it halved to 50 at Screen.width 640.
        yoke.max = 100;
        yoke.transform.localPosition = new Vector3(640, 200, 0);
        label = Make("Label").AddComponent<XGradient>();
        label.gameObject.AddComponent<XTweenColor>().to = new Color(1, 0, 0);
        label.gameObject.AddComponent<XTweenAlpha>().to = 0.5f;
        bar = Make("Bar").AddComponent<XHGradient>();
        text = Localized("Title").AddComponent<Text>();
        image = Localized("Flag").AddComponent<Image>();
        raw = Localized("Flag").AddComponent<RawImage>();
    }

    GameObject Make(string name, Transform parent = null)
    {
        var made = new GameObject(name);
        made.transform.parent = parent ?? root.transform;
        return made;
    }

    GameObject Localized(string key)
    {
        var graphic = Make(key);
        graphic.AddComponent<XLocalize>().Key = key;
        return graphic;
    }

    Transform Wheel(string name, Transform parent)
    {
        var wheel = Make(name, parent);
        wheel.AddComponent<HingeJoint>().axis = new Vector3(1, 0, 0);
        wheel.AddComponent<TruckWheel>();
        return wheel.transform;
    }

    public void Send(params string[] messages) => Array.ForEach(messages, root.BroadcastMessage);

    public void Step(float deltaTime)
    {
        // Time.deltaTime is static, so it is set before the broadcast; every script gets Update
        // before any script gets FixedUpdate.
        Time.deltaTime = deltaTime;
        Send("Update", "FixedUpdate");
    }

    public string Motors() => string.Join(", ", Array.ConvertAll(truck.GetComponentsInChildren<HingeJoint>(), h => $"{h.motor.force} {h.motor.targetVelocity}"));

    // The front wheel's hinge axis in the world.
    public string Steering() => $"heading {axle.localEulerAngles.y:F1}, axis {truck.torot[0].rotation * truck.torot[0].GetComponent<HingeJoint>().axis}";

    public string Yoke() => $"{yoke.transform.position} roll {yoke.transform.localEulerAngles.z:F1}, Horizontal {CrossInput.horizontal}, Pitch {CrossInput.GetAxis("Pitch")}";

    // The UI mesh pass on a white quad, 100 by 50, as two triangles: the colours it leaves.
    public static List<Color32> Quad(BaseMeshEffect effect)
    {
        var stream = new List<UIVertex>();
        // Two triangles share the diagonal: indices 1 to 3 lie at y 50 and 2 to 4 at x 100, which
        // is what the gradient tests check.
        foreach (var (x, y) in new[] { (0, 0), (0, 50), (100, 50), (100, 50), (100, 0), (0, 0) })
            stream.Add(new UIVertex { position = new Vector3(x, y, 0), color = Color.white });
        var vh = new VertexHelper();
        vh.AddUIVertexTriangleStream(stream);
        effect.ModifyMesh(vh);
        vh.GetUIVertexStream(stream);
        return stream.ConvertAll(v => v.color);
    }
}
