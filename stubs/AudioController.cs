// Stand-in for the AudioToolkit library's AudioController: nothing is heard, but it keeps the
// names of what is playing and prints a line for each play and stop.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AudioController
{
    public static List<string> Playing = new List<string>();

    public static void Play(string audioID) => Start(audioID);
    public static void Play(string audioID, Transform parentObj) => Start(audioID);
    public static void Play(string audioID, Vector3 worldPosition, Transform parentObj) => Start(audioID, " at " + worldPosition);

    public static void PlayMusicPlaylist() => Start("MusicPlaylist");

    public static void Stop(string audioID, float fadeOut)
    {
        Playing.Remove(audioID);
        Console.WriteLine("Audio stops: " + audioID);
    }

    public static void StopAll(float fadeOut)
    {
        Playing.Clear();
        Console.WriteLine("Audio stops: all");
    }

    static void Start(string audioID, string where = "")
    {
        Playing.Add(audioID);
        Console.WriteLine("Audio plays: " + audioID + where);
    }
}
