/*
 * Tests game start and level loading: a fresh save reaching level 1, skipping the input question
 * once answered, the continue menu for saved progress, the menu's level and checkpoint loads, and
 * the player's overlay fade and movement lock. Progress values use the level times 4 plus
 * checkpoint encoding. Levels load either within the call or after a delay that the tests cover
 * with up to 70 frames.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void FreshSaveTapReachesLevel1AtCheckpoint0FadedIn()
    {
        ToLevel1();
        Assert.Equal(1, Application.loadedLevel);
        Player player = Find<Player>("Player");
        Vector3 checkpoint = GameObject.FindGameObjectWithTag("checkpoints").transform.GetChild(0).position;
        // A fresh save starts at the first checkpoint with the overlay fully clear, physics active
        // and the magnet option saved as off.
        Assert.True(player._playerRigidBody.position == checkpoint);
        Assert.Equal(0f, Find<PlayerHealth>("playerRigidBody").hurtPlane.material.color.a);
        Assert.False(player._playerRigidBody.isKinematic);
        Assert.Equal(0, PlayerPrefs.GetInt("useMagnet"));
        Assert.False(ExtraInput.useMagnet);
    }

    [Fact]
    public void LaterRunSkipsTheQuestion()
    {
        // With useMagnet already saved as 1, no InputTypePrompt appears, level 1 loads within 70
        // frames and the saved choice is applied.
        PlayerPrefs.SetInt("useMagnet", 1);
        Scenes.Build(0);
        Frames(70);
        Assert.Null(GameObject.Find("InputTypePrompt"));
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(ExtraInput.useMagnet);
    }

    [Fact]
    public void SavedProgressFadesInTheMenuAndContinues()
    {
        PlayerPrefs.SetInt("useMagnet", 0);
        // Progress 9 is level 2 checkpoint 1; the continue menu reaches full alpha within 90
        // frames, and nothing loads until LoadCurrentProgress, which puts the rig in level 2 at z
        // 30.
        PlayerPrefs.SetInt("progress", 2 * 4 + 1);
        Scenes.Build(0);
        Frames(90);
        Assert.Equal(1f, GameObject.Find("ContinueMenu").GetComponent<CanvasGroup>().alpha);
        Assert.Equal(0, Application.loadedLevel);
        Find<MenuActions>("menu").LoadCurrentProgress();
        Frames(70);
        Assert.Equal(2, Application.loadedLevel);
        Assert.True(Find<Rigidbody>("playerRigidBody").position == new Vector3(0f, 0f, 30f));
    }

    [Fact]
    public void MenuLoadsLevelsAtCheckpointsAndTheFinalLevelAtItsFirst()
    {
        ToLevel1();
        MenuActions actions = Find<MenuActions>("menu");
        Rigidbody rig = Find<Rigidbody>("playerRigidBody");
        // LoadLevel loads the level within the call, places the rig at z 10 and hides the menu
        // canvas.
        actions.LoadLevel(3);
        Assert.Equal(3, Application.loadedLevel);
        Assert.True(rig.position == new Vector3(0f, 0f, 10f));
        Assert.False(Find<Canvas>("menu").enabled);

        // A checkpoint load of 10, level 2 checkpoint 2, keeps the current level for at least 30
        // frames before switching, and the rig lands at z 50.
        actions.LoadLevelCheckpoint(2 * 4 + 2);
        Frames(30);
        Assert.Equal(3, Application.loadedLevel);
        Frames(40);
        Assert.Equal(2, Application.loadedLevel);
        Assert.True(rig.position == new Vector3(0f, 0f, 50f));

        // For level 5 the checkpoint part, 3, does not move the start: the rig is placed at z 10
        // and stays kinematic.
        actions.LoadLevelCheckpoint(5 * 4 + 3);
        Frames(70);
        Assert.Equal(5, Application.loadedLevel);
        Assert.True(rig.position == new Vector3(0f, 0f, 10f));
        Assert.True(rig.isKinematic);
    }

    [Fact]
    public void OverlayFadesAndMovementLocks()
    {
        ToLevel1();
        Player player = Find<Player>("Player");
        MeshRenderer overlay = Find<PlayerHealth>("playerRigidBody").hurtPlane;
        // EndLevel freezes the rig as kinematic with collisions off. OverlayFadeTo(1) then takes
        // about 60 frames: half alpha at 30, full alpha and doneFade set by 61.
        player.EndLevel();
        Assert.True(player._playerRigidBody.isKinematic);
        Assert.False(player._playerRigidBody.detectCollisions);
        player.OverlayFadeTo(1f);
        Frames(30);
        Assert.Equal(0.5f, overlay.material.color.a, 1);
        Frames(31);
        Assert.Equal(1f, overlay.material.color.a);
        Assert.True(player.doneFade);

        // Pressing p undoes the lock and fades the overlay back to clear within 61 frames.
        Frames(1, "p");
        Frames(61);
        Assert.False(player._playerRigidBody.isKinematic);
        Assert.Equal(0f, overlay.material.color.a);
    }
}
