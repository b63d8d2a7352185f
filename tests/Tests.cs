/*
 * Checks the scene that Example.Level builds, through Example's static fields. It tests that only
 * the ball's collider leaving the box changes the ball's mode, which autoCam or the main camera is
 * on as the ball moves, and what the logger stores and reports. The tests share static state in
 * Example, Engine, PlayerPrefs and the logger, so parallel runs are turned off and each test loads
 * its own scene first.
 */
using UnityEngine;
using Xunit;
using static BallScript.BallMode;
using static Example;
using static WebService_Logger;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Tests
{
    [Fact]
    public void BoundsBoxDropsOnlyTheBall()
    {
        Level("Bounds");
        ball.m_ballMode = ACTION;
        box.OnTriggerExit(new GameObject().AddComponent<Collider>());
        Assert.Equal(ACTION, ball.m_ballMode);
        box.OnTriggerExit(ball.GetComponent<Collider>());
        Assert.NotEqual(ACTION, ball.m_ballMode);
    }

    [Fact]
    public void NearestAutoCamInRangeFollowsTheBall()
    {
        Level("Cameras");
        Camera nearCamera = near.GetComponent<Camera>(), farCamera = far.GetComponent<Camera>();
        ball.m_ballMode = ACTION;
        ball.transform.position = new Vector3(0, 0, 8);
        Play(1.3f);
        Assert.True(nearCamera.enabled);
        Assert.False(farCamera.enabled || main.enabled);
        // The ball at z 8 minus the near camera at z 10 gives (0, 0, -2), the unnormalized
        // direction the test expects the camera to look along.
        Assert.Equal(new Vector3(0, 0, -2), near.transform.rotation.forward);
        ball.transform.position = new Vector3(0, 0, 60);
        Play(0.2f);
        Assert.False(nearCamera.enabled || farCamera.enabled);
        Assert.True(main.enabled);
        ball.transform.position = new Vector3(0, 0, 8);
        Play(0.2f);
        Assert.False(main.enabled);
        ball.m_ballMode = IDLE;
        Play(0.2f);
        Assert.True(main.enabled);
        main.enabled = false;
        near.enabled = false;
        // Turning the near autoCam off is expected to switch the main camera back on.
        Assert.True(main.enabled);
    }

    [Fact]
    public void LoggerRegistersReportsAndLogsLevels()
    {
        Level("Log 1");
        var logger = new GameObject().AddComponent<WebService_Logger>();
        int answered = 0;
        logger.OnSuccess += () => answered++;
        Assert.Equal(SystemInfo.deviceUniqueIdentifier, PlayerPrefs.saved["DeviceID"]);
        UnityAdsShown = 3;
        GoogleAdsSkipped = 2;
        Play(5.2f);
        Assert.Contains("unityAdsShown=3", StaticFromServer);
        Assert.Equal(0, UnityAdsShown + GoogleAdsSkipped);
        Assert.Equal(3, answered);
        Level("Log 2");
        Input.pressed = KeyCode.L;
        Play(0.2f);
        Assert.Contains("currentLevel=Log 2", LevelRequestInfo);
    }
}
