using System.Collections.Generic;

/// <summary>
/// Named input axes that on-screen controls set and scripts read; an axis never set reads 0.
/// </summary>
public static class CrossInput
{
    static Dictionary<string, float> axes = new();

    public static float horizontal => GetAxis("Horizontal");
    public static float vertical => GetAxis("Vertical");

    public static float GetAxis(string name) => axes.GetValueOrDefault(name);

    public static void SetAxis(string name, float value) => axes[name] = value;
}
