/*
 * Exercises the main menu through the shared driver: each test loads a scene, feeds it text steps,
 * then checks the menu's static name, the focused control, drawn controls, enabled GUIText lines,
 * the screen mode or the quit flag. Pool reads the menu's private name pools by reflection, so the
 * rolled name can be checked against every combination of their entries.
 */
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    string[] Pool(string field)
    {
        // Reads the named private instance field from the first mainMenu component in the scene; a
        // misspelt field name makes GetField return null and the test fail with a
        // NullReferenceException.
        var pool = (UnityScript.Lang.Array)typeof(mainMenu).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Script<mainMenu>());
        return Enumerable.Range(0, pool.length).Select(i => (string)pool[i]).ToArray();
    }

    [Fact]
    public void RandomVillainNameIsKeptOnLaterVisits()
    {
        Load("mainMenu");
        var name = mainMenu.playerName;
        // The rolled name must end in digits; without them the match value is empty and int.Parse
        // throws.
        var id = int.Parse(Regex.Match(name, @"\d+$").Value);
        Assert.InRange(id, 1, 9998);
        string[] middle = Pool("middleName"), last = Pool("lastName");
        // Passes only if the name is exactly one first, middle and last entry joined with the
        // number, e.g. entries A, B and C with 42 give ABC42.
        Assert.Contains(Pool("firstName"), f => middle.Any(m => last.Any(l => name == f + m + l + id)));
        Do("click confirm");
        // Reloading the menu after confirming must not roll a fresh name.
        Load("mainMenu");
        Assert.Equal(name, mainMenu.playerName);
        Assert.Contains("Player: " + name, Texts);
    }

    [Fact]
    public void EmptyNameIsRefusedAndAConfirmedNameReachesTheDialogue()
    {
        Load("mainMenu");
        // The bare type step enters no text, so neither the Start axis nor the Start click may
        // leave the menu while the field is empty.
        Do("type", "click enter name", "press Start", "click Start");
        Assert.Equal("mainMenu", Host.level);
        Assert.NotNull(Shown("NameField"));
        Do("type Bob", "click confirm");
        Assert.Null(Shown("NameField"));
        Do("click Start");
        Assert.Equal("dialogue", Host.level);
        Assert.Contains("Player: Bob", Texts);
    }

    [Fact]
    public void ReturnConfirmsTheSelectedNameField()
    {
        Load("mainMenu");
        Do("type Ann", "key Return");
        Assert.Null(Shown("NameField"));
        // Confirming by Return also moves focus to the start button.
        Assert.Equal("StartGame", GUI.focused);
        Assert.Equal("Ann", mainMenu.playerName);
    }

    [Fact]
    public void ChangeNameReopensTheFieldThenRollsANewName()
    {
        Load("mainMenu");
        Do("click confirm", "click Change Name");
        Assert.NotNull(Shown("NameField"));
        var name = mainMenu.playerName;
        Do("click RandomName");
        Assert.NotEqual(name, mainMenu.playerName);
    }

    [Theory]
    [InlineData("mainMenu")]
    [InlineData("dialogue")]
    public void FullscreenTogglesWithTheMonitorResolution(string scene)
    {
        Load(scene);
        Do("click Fullscreen");
        // Play's constructor starts each test at 800 by 600 windowed, which the second click must
        // restore.
        Assert.Equal((1920, 1080, true), (Screen.width, Screen.height, Screen.fullScreen));
        Do("click Fullscreen");
        Assert.Equal((800, 600, false), (Screen.width, Screen.height, Screen.fullScreen));
    }

    [Theory]
    [InlineData("click Quit")]
    [InlineData("press Exit")]
    [InlineData("key UpArrow", "press Confirm")]
    public void QuitEndsTheGame(params string[] steps)
    {
        Load("mainMenu");
        Do(steps);
        Assert.True(Host.quit);
    }

    [Fact]
    public void SelectionWrapsAtBothEndsAndClickingTheFieldSelectsIt()
    {
        Load("mainMenu");
        Do("key DownArrow");
        Assert.Equal("ConfirmName", GUI.focused);
        Do("key Tab");
        Assert.Equal("StartGame", GUI.focused);
        Do("press UpDown -1");
        Assert.Equal("ConfirmName", GUI.focused);
        Do("click NameField");
        Assert.Equal("NameField", GUI.focused);
    }

    [Fact]
    public void BestScoreIsShown()
    {
        globalVars.playerScore = 175;
        Load("mainMenu");
        Assert.Contains("Your best score: 175", Texts);
    }

    [Fact]
    public void IntroTurnsTenDegreesASecond()
    {
        Load("mainMenu");
        var turned = Script<lightBehaviour>().transform.eulerAngles.y;
        Do("wait 1");
        // Compares the yaw gained over one simulated second with three-decimal precision.
        Assert.Equal(10, Script<lightBehaviour>().transform.eulerAngles.y - turned, 3);
    }
}
