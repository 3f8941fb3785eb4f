// Stand-in for the PlayerPrefsPlus library: a Vector3 kept in PlayerPrefs as the text "x,y,z".
using System.Globalization;
using UnityEngine;

public static class PlayerPrefsPlus
{
    public static Vector3 GetVector3(string key, Vector3 defaultValue)
    {
        string[] parts = PlayerPrefs.GetString(key).Split(',');
        if (parts.Length != 3)
            return defaultValue;
        return new Vector3(float.Parse(parts[0], CultureInfo.InvariantCulture), float.Parse(parts[1], CultureInfo.InvariantCulture), float.Parse(parts[2], CultureInfo.InvariantCulture));
    }
}
