/*
 * Checks how progress is saved and used: a checkpoint and an end zone record it, and the
 * level-select buttons unlock from it. Progress is one int in PlayerPrefs under progress, encoded
 * as level times 4 plus checkpoint, so level 1 checkpoint 2 is 6. Triggers are fired by sending
 * OnTriggerEnter directly, and LevelManager.SetProgress is called statically.
 */
using UnityEngine;
using Xunit;

public class ProgressTests : GameTest
{
    [Fact]
    public void CheckpointClosesTheDoorBehindAndEndzoneLoadsTheNextLevel()
    {
        ToLevel1();
        GameObject gate = new GameObject("Gate");
        BarrierDoor door = gate.AddComponent<BarrierDoor>();
        door.closedDoor = new GameObject("Closed").transform;
        door.closedDoor.localScale = new Vector3(5f, 5f, 1f);
        door.closedDoorHole = new GameObject("Hole").transform;
        door.closedDoorHole.gameObject.SetActive(false);
        GvrAudioSource sound = gate.AddComponent<GvrAudioSource>();
        // The trigger saves checkpoint 2 of level 1, giving 1 * 4 + 2 = 6.
        gate.AddComponent<ProgressTrigger>().checkpointNum = 2;
        Frames(1);

        Collider rig = Find<Collider>("playerRigidBody");
        gate.SendMessage("OnTriggerEnter", rig);
        Assert.Equal(1 * 4 + 2, PlayerPrefs.GetInt("progress"));
        // Entering shuts the barrier door at once with a sound, and within 60 frames its hole
        // object is shown.
        Assert.False(door.open);
        Assert.True(sound.isPlaying);
        Frames(60);
        Assert.True(door.closedDoorHole.gameObject.activeSelf);

        // The endzone saves level 2 checkpoint 0, that is 8, and level 2 is loaded within 70
        // frames.
        rig.gameObject.SendMessage("OnTriggerEnter", Make<Collider>("endzone"));
        Assert.Equal(2 * 4, PlayerPrefs.GetInt("progress"));
        Frames(70);
        Assert.Equal(2, Application.loadedLevel);
    }

    /// <summary>
    /// Reads whether the UI button of each levelButton-tagged object is interactable, in the order
    /// FindGameObjectsWithTag returns them.
    /// </summary>
    static bool[] Unlocked()
    {
        GameObject[] buttons = GameObject.FindGameObjectsWithTag("levelButton");
        return System.Array.ConvertAll(buttons, b => b.GetComponent<UnityEngine.UI.Button>().interactable);
    }

    [Fact]
    public void ProgressIsSavedForwardOnlyAndUnlocksLevelButtons()
    {
        // A saved level 6 does not survive building the menu scene: progress becomes 4, level 1
        // checkpoint 0, and only the first of five buttons is unlocked.
        PlayerPrefs.SetInt("progress", 6 * 4);
        Scenes.Build(0);
        Frames(1);
        Assert.Equal(4, PlayerPrefs.GetInt("progress"));
        Assert.Equal(new[] { true, false, false, false, false }, Unlocked());

        LevelManager.SetProgress(1, 2);
        Assert.Equal(6, PlayerPrefs.GetInt("progress"));
        Assert.Equal(new[] { true, true, true, false, false }, Unlocked());
        // A lower value never overwrites a higher one, so saving 5 leaves 6 in place.
        LevelManager.SetProgress(1, 1);
        Assert.Equal(6, PlayerPrefs.GetInt("progress"));
        LevelManager.SetProgress(2, 0);
        Assert.Equal(8, PlayerPrefs.GetInt("progress"));
        Assert.False(PlayerPrefs.HasKey("complete"));
        // Reaching level 5 saves 20 and sets complete to 1, a key that was absent before.
        LevelManager.SetProgress(5, 0);
        Assert.Equal(20, PlayerPrefs.GetInt("progress"));
        Assert.Equal(1, PlayerPrefs.GetInt("complete"));
    }
}
