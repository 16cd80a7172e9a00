using UnityEngine;

/// <summary>
/// Tweens value from "from" to "to" over duration seconds, then holds at "to".
/// </summary>
public class XTweenColor : MonoBehaviour
{
    public Color from = Color.white;
    public Color to = Color.white;
    public float duration = 1;
    private float time;

    public Color value => Color.Lerp(from, to, time / duration);

    void Update () {
        time += Time.deltaTime;
    }
}
