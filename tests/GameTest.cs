/*
 * Serves as the base of the game's tests. Its constructor puts the engine, input, controller
 * flags, saved preferences and the game's static fields back to a start state, then runs one
 * frame. Its helpers step frames, find and build objects, and bring the game to level 1. Tests
 * must run one at a time because all of this state is static.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh save, with no objects and the game's statics cleared.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Engine.Clear();
        Engine.sceneLoader = Scenes.Build;
        PlayerPrefs.DeleteAll();
        Input.axes.Clear();
        Input.acceleration = Vector3.down;
        // A steady compass reading to start from; MagnetTests ramps y up from this same 40.
        Input.compass.rawVector = new Vector3(0f, 40f, 0f);
        GvrController.ClickButton = GvrController.ClickButtonDown = GvrController.ClickButtonUp = GvrController.AppButtonDown = GvrController.IsTouching = false;
        Application.loadedLevel = 0;
        Application.quitRequested = false;
        TractorBeam.lookObject = TractorBeam.pullObject = null;
        // LevelManager's private static _levelButtons is cleared by reflection, because a static
        // keeps its value from one test to the next.
        typeof(LevelManager).GetField("_levelButtons", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Frames(1);
    }

    /// <summary>
    /// Each frame holds exactly the given keys and then steps the engine by 1/60 s. Frames(90,
    /// "mouse 0") is therefore 1.5 s with the button held, and a later call without keys releases
    /// it.
    /// </summary>
    protected static void Frames(int count, params string[] keys)
    {
        for (int i = 0; i < count; i++)
        {
            Input.SetHeld(keys);
            Engine.Step(1f / 60f);
        }
    }

    /// <summary>
    /// Throws NullReferenceException when no active object has the tag.
    /// </summary>
    protected static T Find<T>(string tag) where T : class
    {
        return GameObject.FindGameObjectWithTag(tag).GetComponent<T>();
    }

    /// <summary>Starts scene 0, taps the screen on the prompt and waits for level 1.</summary>
    protected static void ToLevel1()
    {
        Scenes.Build(0);
        Frames(1, "mouse 0");
        Frames(200);
    }

    protected static T Make<T>(string tag = "Untagged") where T : Component, new()
    {
        GameObject go = new GameObject(typeof(T).Name);
        go.tag = tag;
        return go.AddComponent<T>();
    }

    /// <summary>A box as the levels hold it: two materials, a rigidbody and a colour for each state.</summary>
    protected static GrabableObject Box(Vector3 position)
    {
        GameObject go = new GameObject("Box");
        go.tag = "box";
        go.transform.position = position;
        go.AddComponent<MeshRenderer>().sharedMaterials = new[] { new Material(), new Material() };
        go.AddComponent<Rigidbody>();
        go.AddComponent<Collider>();
        go.AddComponent<GvrAudioSource>();
        GrabableObject box = go.AddComponent<GrabableObject>();
        box.stateColors = new Color[6];
        for (int i = 0; i < 6; i++)
        {
            // Colour i has red i/5, running from 0 to 1, so each state's colour differs by its red
            // value alone.
            box.stateColors[i] = new Color(i / 5f, 0f, 0f);
        }
        box.throwClip = new AudioClip();
        box.collideClip = new AudioClip();
        return box;
    }
}
