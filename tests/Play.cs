// Test helper: starts a scene through the start's builders on a fresh engine and keeps the log.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

static class Play
{
    public static readonly List<string> Log = new List<string>();

    static Play()
    {
        Scenes.Register();
        Application.logMessageReceived += (message, stackTrace, type) =>
            Log.Add(type == LogType.Exception ? "! " + message + " " + stackTrace : message);
    }

    /// <summary>Empties the engine, runs the set-up (PlayerPrefs a save would hold), then loads the scene.</summary>
    public static void Start(string scene, Action before = null)
    {
        Host.Reset();
        Log.Clear();
        before?.Invoke();
        SceneManager.LoadScene(scene);
        Host.Frame();
    }

    public static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    public static void NoErrors() => Assert.DoesNotContain(Log, line => line.StartsWith("!"));
}
