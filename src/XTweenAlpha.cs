using UnityEngine;

/// <summary>
/// Tweens the alpha value from "from" to "to" over duration seconds, then holds at "to".
/// </summary>
public class XTweenAlpha : MonoBehaviour
{
    public float from = 1;
    public float to = 1;
    public float duration = 1;
    private float time;

    public float value => from + (to - from) * Mathf.Clamp(time / duration, 0, 1);

    void Update () {
        time += Time.deltaTime;
    }
}
