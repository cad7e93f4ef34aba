/*
 * Feeds compass readings through frames of scene 0. A slow drift must never count as a press,
 * while a sudden field spike presses once and saves the magnet choice, and the end of the spike
 * releases once.
 */
using UnityEngine;
using Xunit;

public class MagnetTests : GameTest
{
    [Fact]
    public void FieldSpikeChoosesMagnetAndItsEndReleasesOnce()
    {
        Scenes.Build(0);
        for (int i = 0; i < 100; i++)
        {
            // Drifts y from 40 up to 188.5, by 1.5 each frame.
            Input.compass.rawVector = new Vector3(0f, 40f + i * 1.5f, 0f);
            Frames(1);
            Assert.False(ExtraInput.ButtonDown() || ExtraInput.ButtonUp() || ExtraInput.Button());
        }

        Input.compass.rawVector = new Vector3(0f, 190f, 300f);
        Frames(1);
        Assert.True(ExtraInput.ButtonDown());
        Frames(1);
        Assert.Equal(1, PlayerPrefs.GetInt("useMagnet"));
        Assert.True(ExtraInput.useMagnet);
        Frames(1);
        Assert.False(ExtraInput.ButtonDown());

        Input.compass.rawVector = new Vector3(0f, 190f, 0f);
        Frames(1);
        Assert.True(ExtraInput.ButtonUp());
        Frames(1);
        Assert.False(ExtraInput.ButtonUp());
    }
}
