using System;
using UnityEngine;

/// <summary>
/// Does Unity's host part: builds scene 0, then runs one frame of 1/60 s for each line of standard
/// input, the line naming the keys held in that frame, comma-separated ("mouse 0", "m,escape" or
/// empty). Stops at the end of input or on Application.Quit.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Engine.sceneLoader = Scenes.Build;
        Scenes.Build(0);
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            Input.SetHeld(line.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries));
            Engine.Step(1f / 60f);
        }
    }
}
