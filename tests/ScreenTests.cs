/*
 * Checks scene changes, the Escape key held across a load, fixed screen messages and the end
 * screen summary, each by loading a scene and inspecting Host.level, the first drawn label or the
 * quit flag.
 */
using UnityEngine;
using Xunit;

public class ScreenTests : Play
{
    /// <summary>
    /// Each row gives the scene to load, the scene expected after the steps, and the steps
    /// themselves.
    /// </summary>
    [Theory]
    [InlineData("mainMenu", "dialogue", "press Start")]
    [InlineData("mainMenu", "dialogue", "click confirm", "press Confirm")]
    [InlineData("mainMenu", "Controls", "click View Controls")]
    [InlineData("mainMenu", "Highscore", "click Highscore")]
    [InlineData("dialogue", "mainMenu", "press Exit")]
    [InlineData("mainLevel2", "EndScreen", "press Exit")]
    [InlineData("EndScreen", "mainMenu", "press StartGame")]
    [InlineData("EndScreen", "mainMenu", "press Exit")]
    [InlineData("Controls", "mainMenu", "click Main Menu")]
    [InlineData("Controls", "mainMenu", "press StartGame")]
    [InlineData("Controls", "mainMenu", "press Exit")]
    [InlineData("Highscore", "mainMenu", "click Main Menu")]
    [InlineData("Highscore", "mainMenu", "press StartGame")]
    [InlineData("Highscore", "mainMenu", "press Exit")]
    public void StepsLeaveForTheirScene(string scene, string next, params string[] steps)
    {
        Load(scene);
        Do(steps);
        Assert.Equal(next, Host.level);
    }

    [Fact]
    public void EscapeHeldAcrossALoadLeavesOnlyOneScene()
    {
        Load(globalVars.level2);
        // The Exit axis is set again before each of five frames, as if Escape stayed held.
        for (var i = 0; i < 5; i++) { Input.axes["Exit"] = 1; Host.Frame(); }
        Assert.Equal("EndScreen", Host.level);
        // One frame passes with Exit not set before it is held again.
        Host.Frame();
        for (var i = 0; i < 5; i++) { Input.axes["Exit"] = 1; Host.Frame(); }
        // Pressing Exit on the menu quits, so quit staying false shows that the held key did not
        // carry into the menu's own handling.
        Assert.Equal(("mainMenu", false), (Host.level, Host.quit));
    }

    [Theory]
    [InlineData("Controls", "ACTION SECTION CONTROLS \nSteer with WASD / Arrows")]
    [InlineData("Highscore", "Sadly, some kittens ate the highscore.")]
    public void ScreenShowsItsMessage(string scene, string message)
    {
        Load(scene);
        Assert.Contains(message, Label);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void EndScreenSumsUpAndNamesTheGoatOnlyWhenKilled(bool goat)
    {
        mainMenu.playerName = "Bob";
        placeEnemies.redCount = 3;
        placeEnemies.blueCount = 2;
        placeEnemies.killedGoat = goat;
        globalVars.playerScore = 175;
        Load("EndScreen");
        Assert.Contains("HelloBob\n", Label);
        // With the goat not killed, the score line must follow the blue count directly.
        Assert.Contains("3 red kitties \n2 blue kitties \n" + (goat ? "You also killed the goat!\n" : "") + "Your total score: 175", Label);
    }
}
