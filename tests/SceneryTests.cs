/*
 * Covers scenery and feedback: player damage and death, objects reset after falling, a cube grid
 * that reacts to gaze, and tutorial visuals. Each test builds its components with Make or by
 * loading a level, steps them frame by frame, and then reads positions, colours or flags.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneryTests : GameTest
{
    [Fact]
    public void HurtFlashesSkipsHitsInInvulnerableTimeAndDiesToScene0()
    {
        ToLevel1();
        PlayerHealth health = Find<PlayerHealth>("playerRigidBody");
        // Space deals a hit; the first lowers hp to 2 and tints the hurt plane red at 0.6 alpha.
        Frames(1, "space");
        Assert.Equal(2, health.hp);
        Assert.Equal(new Color(1f, 0f, 0f, 0.6f), health.hurtPlane.material.color);
        // A hit two frames later lands inside the invulnerable time and is skipped, while one
        // about 32 frames after the first lands.
        Frames(1);
        Frames(1, "space");
        Assert.Equal(2, health.hp);
        Frames(30);
        Frames(1, "space");
        Assert.Equal(1, health.hp);
        // The third hit, at hp 1, kills the player and loads scene 0 within that same frame.
        Frames(31);
        Frames(1, "space");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void FallenObjectIsResetToItsStart()
    {
        ResetOnFall item = Make<ResetOnFall>();
        Rigidbody body = item.gameObject.AddComponent<Rigidbody>();
        item.transform.position = new Vector3(1f, 2f, 3f);
        Frames(1);
        // A downward speed of 600 carries the object from y 2 to -8 in one frame; on the next
        // frame it is back at its start with zero velocity.
        body.velocity = new Vector3(0f, -600f, 0f);
        Frames(1);
        Assert.Equal(-8f, item.transform.position.y, 3);
        Frames(1);
        Assert.True(item.transform.position == new Vector3(1f, 2f, 3f));
        Assert.True(body.velocity == Vector3.zero);
    }

    [Fact]
    public void CubeGridBuildsSquaresThatPopAndColourOnGaze()
    {
        // The template square sits under an inactive parent, so the template stays inactive while
        // the grid's copies are checked.
        GameObject square = new GameObject("Square");
        square.transform.parent = new GameObject("Prefabs").transform;
        square.transform.parent.gameObject.SetActive(false);
        square.AddComponent<MeshRenderer>();
        CubeGridEffect effect = square.AddComponent<CubeGridEffect>();
        effect.baseColor = Color.white;
        effect.changeColors = new[] { new Color(1f, 0f, 0f) };
        effect.curve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.5f, 1f), new Keyframe(1f, 0f));
        CubeGrid grid = Make<CubeGrid>();
        grid.squaresX = 3;
        grid.squaresZ = 2;
        grid.spacing = 1.5f;
        grid.scaleSize = 2f;
        grid.gridPrefab = square;
        Frames(2);

        // 3 by 2 squares make 6 children; the last, at column 2 and row 1, sits at 2 * 1.5 = 3 on
        // x and 1 * 1.5 = 1.5 on z, scaled by 2.
        Assert.Equal(6, grid.transform.childCount);
        Transform last = grid.transform.GetChild(5);
        Assert.True(last.localPosition == new Vector3(3f, 0f, 1.5f));
        Assert.True(last.localScale == new Vector3(2f, 2f, 2f));
        // The curve peaks at 1 at its midpoint, so 30 frames after gaze the square stands at y 1
        // and is tinted toward red. By 120 frames it is white again, and an ungazed square never
        // changes.
        last.GetComponent<CubeGridEffect>().OnPointerEnter();
        Frames(30);
        Assert.Equal(1f, last.position.y, 2);
        Assert.True(last.GetComponent<MeshRenderer>().material.color.g < 0.5f);
        Frames(90);
        Assert.True(last.GetComponent<MeshRenderer>().material.color.g > 0.9f);
        Assert.Equal(1f, grid.transform.GetChild(0).GetComponent<MeshRenderer>().material.color.g);
    }

    [Fact]
    public void TutorialVideoLoopsTextsSwapAndCreditsToggle()
    {
        PlayVideo video = Make<PlayVideo>();
        RawImage image = video.gameObject.AddComponent<RawImage>();
        string shown = "";
        // The texture name from index 5 onward is collected on each of 13 frames, and the sequence
        // must match exactly, including its wrap back to the start.
        for (int i = 0; i < 13; i++)
        {
            Frames(1);
            shown += image.texture.name.Substring(5);
        }
        Assert.Equal("0112220011222", shown);

        Text first = Make<Text>(), second = Make<Text>();
        second.enabled = false;
        TutorialNextTextTrigger trigger = Make<TutorialNextTextTrigger>();
        trigger.disableText = first;
        trigger.enableText = second;
        // The trigger hides the first text's object, enables the second and destroys itself, which
        // Unity's null comparison then reports as null.
        trigger.gameObject.SendMessage("OnTriggerEnter", Make<Collider>());
        Assert.False(first.gameObject.activeSelf);
        Assert.True(second.enabled);
        Assert.True(trigger == null);

        SwapCredits credits = Make<SwapCredits>();
        credits.credits1 = first;
        credits.credits2 = second;
        // Each Toggle flips which of the two credits texts is enabled.
        credits.Toggle();
        Assert.False(first.enabled || !second.enabled);
        credits.Toggle();
        Assert.True(first.enabled && !second.enabled);
    }
}
