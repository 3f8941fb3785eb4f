// Stand-in for the cInput library: it stores the key and axis bindings.
using System;
using System.Collections.Generic;

public static class cInput
{
    public static Dictionary<string, string> Keys = new Dictionary<string, string>();
    public static Dictionary<string, string> Axes = new Dictionary<string, string>();

    public static void SetKey(string action, string primary) => Keys[action] = primary;

    /// <summary>Both actions must have keys already, or the axis is refused.</summary>
    public static void SetAxis(string axisName, string negative, string positive)
    {
        if (Keys.ContainsKey(negative) && Keys.ContainsKey(positive))
            Axes[axisName] = negative + " " + positive;
        else
            Console.WriteLine("cInput error: axis " + axisName + " needs keys for " + negative + " and " + positive);
    }
}
