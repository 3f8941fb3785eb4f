// Stand-in for the bTouch on-screen touch buttons: the host touches a button down in one frame and
// lets it go in the next.
using System.Collections.Generic;
using UnityEngine;

public static class bTouch
{
    static Dictionary<string, int> touchFrames = new Dictionary<string, int>();

    /// <summary>Host side: the button goes down in the next frame and up in the one after.</summary>
    public static void Touch(string button) => touchFrames[button] = Time.frameCount + 1;

    public static bool GetTouchDown(string button) => touchFrames.TryGetValue(button, out int frame) && frame == Time.frameCount;

    public static bool GetTouchUpState2(string button) => touchFrames.TryGetValue(button, out int frame) && frame + 1 == Time.frameCount;
}
