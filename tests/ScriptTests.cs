using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One scene at a time: the engine's state is shared, so these run in order in one class.
public class ScriptTests
{
    public ScriptTests()
    {
        foreach (var go in UnityEngine.Object.FindObjectsOfType(typeof(GameObject))) UnityEngine.Object.Destroy(go);
        Input.held.Clear();
        Application.RunFrame();
        Application.loadedLevelName = null;
        Application.quitRequested = false;
    }

    static GameObject Make(string name, float z = 0, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.position = new Vector3(0, 0, z);
        return go;
    }

    static void Frames(int count) { for (int i = 0; i < count; i++) Application.RunFrame(); }

    [Theory]
    [InlineData(typeof(Play), "Menu_Modes", false)]
    [InlineData(typeof(Nightmare), "Level_nightmare", false)]
    [InlineData(typeof(NoFlashlightLevelButton), "Level_noflashlight", false)]
    [InlineData(typeof(slendytwins), "Level_slendytwins", false)]
    [InlineData(typeof(back), "Main Menu", false)]
    [InlineData(typeof(QuitButton), null, true)]
    public void MenuButtonClickAsksForItsLevelOrToQuit(Type button, string level, bool quits)
    {
        Make("Button").AddComponent(button).gameObject.SendMessage("OnMouseDown");
        Assert.Equal(level, Application.loadedLevelName);
        Assert.Equal(quits, Application.quitRequested);
    }
}
