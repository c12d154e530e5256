// Drives the game as the example host joins it: its scenes, its steps, on the stand-in engine.
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
    // Each test starts from the game's first static values.
    protected Play()
    {
        Program.Register();
        Host.quit = false;
        Screen.SetResolution(800, 600, false);
        globalVars.playerScore = 0;
        mainMenu.playerName = null;
        mainMenu.ownNameSet = false;
        typeof(mainMenu).GetField("nameField", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
        placeEnemies.killedGoat = false;
        placeEnemies.totalKitties = placeEnemies.redCount = placeEnemies.blueCount = placeEnemies.yellCount = 0;
        audioPlay.playBlue = audioPlay.playRed = false;
        BulletGameHud.goatTextShown = false;
    }

    protected static void Load(string scene)
    {
        Application.LoadLevel(scene);
        // One frame after the load lets assertions see the scene as its first frame leaves it.
        Host.Frame();
    }

    protected static void Do(params string[] steps)
    {
        // Program.Step returns null for a step it carried out, so any other result fails the test
        // at that step.
        foreach (var step in steps) Assert.Null(Program.Step(step));
    }

    /// <summary>
    /// First throws when no object in the scene has the component.
    /// </summary>
    protected static T Script<T>() where T : Component { return Host.objects.Select(o => o.GetComponent<T>()).First(c => c != null); }
    /// <summary>
    /// Takes the last drawn control whose text or name matches, or null when none was drawn.
    /// </summary>
    protected static GUI.Control Shown(string text) { return GUI.drawn.LastOrDefault(c => c.text == text || c.name == text); }
    protected static string Label { get { return GUI.drawn.First(c => c.kind == "label").text; } }
    protected static string[] Texts { get { return Host.objects.SelectMany(o => o.components).OfType<GUIText>().Where(t => t.enabled).Select(t => t.text).ToArray(); } }
    protected static int Count(string tag) { return Host.objects.Count(o => o.tag == tag); }
}
