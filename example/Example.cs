/*
 * Runs a scripted session of the ball game on the engine stub and prints what changes. Level loads
 * a scene, which drops earlier objects that are not kept. It then builds a main camera, a ball
 * with a collider, autoCam objects at z 10 and 30, and a BoundsBox, and stores them in static
 * fields that Play, Show and the tests read. Main moves the ball, turns a camera off and presses
 * L, printing the ball mode and camera states between runs of Play.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Example
{
    public static BallScript ball;
    public static Camera main;
    public static autoCam near, far;
    public static BoundsBox box;

    public static void Level(string name)
    {
        SceneManager.LoadScene(name);
        main = new GameObject { tag = "MainCamera" }.AddComponent<Camera>();
        ball = new GameObject().AddComponent<BallScript>();
        ball.gameObject.AddComponent<Collider>();
        near = AutoCam(10);
        far = AutoCam(30);
        box = new GameObject().AddComponent<BoundsBox>();
    }

    static autoCam AutoCam(float z)
    {
        var camera = new GameObject();
        camera.transform.position = new Vector3(0, 0, z);
        camera.AddComponent<Camera>();
        return camera.AddComponent<autoCam>();
    }

    public static void Play(float seconds)
    {
        // Each pass runs one 0.1-second frame while the running total is below seconds, so
        // Play(0.2f) runs frames at 0 and 0.1 and stops once the total reaches 0.2.
        for (float played = 0; played < seconds; played += 0.1f) Engine.Frame(0.1f);
    }

    static void Show(string what) => Console.WriteLine($"{what}: {ball.m_ballMode}, autoCams: {near.GetComponent<Camera>().enabled}, {far.GetComponent<Camera>().enabled}; main: {main.enabled}");

    static void PressL()
    {
        // Engine.Frame clears the key at the end of a frame, so L counts as pressed only in the
        // first of the two frames.
        Input.pressed = KeyCode.L;
        Play(0.2f);
    }

    public static void Main()
    {
        Application.productName = "Ball Game";
        new GameObject().AddComponent<WebService_Logger>();
        Level("Level 1");
        Play(1.2f);
        ball.m_ballMode = BallScript.BallMode.ACTION;
        foreach (float z in new[] { 5f, 25f, 60f, 5f })
        {
            ball.transform.position = new Vector3(0, 0, z);
            Play(0.3f);
            Show("z=" + z);
        }
        Engine.Send(near, "OnDrawGizmosSelected");
        WebService_Logger.UnityAdsShown = 3;
        WebService_Logger.GoogleAdsClicked = 1;
        Play(5);
        Console.WriteLine("ad report: " + WebService_Logger.StaticFromServer);
        box.OnTriggerExit(new GameObject().AddComponent<Collider>());
        Show("plain collider left");
        box.OnTriggerExit(ball.GetComponent<Collider>());
        Play(0.2f);
        Show("ball left");
        near.enabled = false;
        Show("near off");
        PressL();
        Level("Level 2");
        PressL();
    }
}
