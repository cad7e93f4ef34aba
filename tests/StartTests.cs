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
        Assert.True(player._playerRigidBody.position == checkpoint);
        Assert.Equal(0f, Find<PlayerHealth>("playerRigidBody").hurtPlane.material.color.a);
        Assert.False(player._playerRigidBody.isKinematic);
        Assert.Equal(0, PlayerPrefs.GetInt("useMagnet"));
        Assert.False(ExtraInput.useMagnet);
    }
}
