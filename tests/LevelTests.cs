/*
 * Loads level2 and checks, through steps and the scene's objects, the HUD texts and the countdown,
 * the brake-boost bar, kitty placement and refills, scoring, sounds, cleanup and steering.
 * Expected values are read from the game scripts' statics, such as globalVars.playerScore and
 * placeEnemies' counts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
    /// <summary>
    /// The bullet, the only Player-tagged object in the scene.
    /// </summary>
    static Vector3 Bullet { get { return Host.objects.First(o => o.tag == "Player").transform.position; } }
    /// <summary>
    /// Height of the last texture drawn in the last GUI pass, taken as the boost bar.
    /// </summary>
    static float Bar { get { return GUI.drawn.Last(c => c.kind == "texture").rect.height; } }

    [Fact]
    public void HudShowsTheIntroThenCountsDownToTheEndScreen()
    {
        // Set before loading so that the HUD shows it as the player name.
        mainMenu.playerName = "Bob";
        Load(globalVars.level2);
        Assert.Equal(new[] { "Your mind has been infused into a bullet." }, Texts);
        Do("wait 7");
        // The number on the speed line varies, so only the start of that line is compared.
        Assert.Equal(new[] { "Time left: 360 s", "Speed: ", "Score: 0", "Dead Red Kitties: 0", "Dead Blue Kitties: 0", "Oh no! Kitties everywhere! Kill them!", "Bob" },
            Texts.Select(t => t.StartsWith("Speed") ? "Speed: " : t));
        // 7 + 359 s leave 1 s of the 360 s, and another 1.1 s reaches the end screen.
        Do("wait 359");
        Assert.Contains("Time left: 1 s", Texts);
        Do("wait 1.1");
        Assert.Equal("EndScreen", Host.level);
    }

    [Fact]
    public void BrakeBoostAtTopSpeedEmptiesTheShrinkingBar()
    {
        Load(globalVars.level2);
        var full = Bar;
        Do("wait 10", "key Space");
        Assert.InRange(Bar, 1, full - 1);
        Do("wait 12");
        // After 22 s the body's speed is 200 to two decimals, and the boost offer shows.
        Assert.Equal(200, Script<Rigidbody>().velocity.magnitude, 2);
        Assert.Contains("Brake Boost available, press SPACE to break", Texts);
        Do("key Space");
        Assert.Equal(0, Bar);
    }

    [Fact]
    public void KittiesArePlacedBelowAndRefilledAndTheGoatComesAt1000()
    {
        Load(globalVars.level2);
        Do("wait 6.9");
        var y = Bullet.y;
        Assert.Equal(0, Count("redCat"));
        Do("wait 0.2");
        // Kitties appear between 6.9 and 7.1 s: 130 red and 70 blue, all within 1010 below the
        // bullet.
        Assert.Equal((130, 70), (Count("redCat"), Count("blueCat")));
        Assert.All(Host.objects.Where(o => o.tag.EndsWith("Cat")), k => Assert.InRange(k.transform.position.y, y - 1010, y));
        Do("touch Player redCat");
        // One red kill raises the counts from 130 and 70 to 149 and 80.
        Assert.Equal((149, 80), (Count("redCat"), Count("blueCat")));
        globalVars.playerScore = 1000;
        Do("wait 1");
        Assert.Equal(1, Count("theGoat"));
        Do("touch Player theGoat");
        // The goat adds 10000 to the 1000 set above.
        Assert.Equal(11000, globalVars.playerScore);
        Assert.Contains("You killed the goat!", Texts);
        Do("wait 5");
        Assert.DoesNotContain("You killed the goat!", Texts);
    }

    [Theory]
    [InlineData("blueCat", 50)]
    [InlineData("redCat", 25)]
    [InlineData("yellCat", 30)]
    public void KillingAKittyScoresCountsSoundsAndExplodes(string tag, int points)
    {
        Load(globalVars.level2);
        Do("wait 7.1");
        Script<placeEnemies>().placeAll(1, 0, 0);
        var kitty = Host.objects.First(o => o.tag == tag);
        Do("touch Cleanup yellCat", "touch " + tag + " Bullet");
        Assert.DoesNotContain(kitty, Host.objects);
        Assert.Equal(points, globalVars.playerScore);
        Assert.Equal(1, tag == "blueCat" ? placeEnemies.blueCount : tag == "redCat" ? placeEnemies.redCount : placeEnemies.yellCount);
        Assert.Equal((tag == "blueCat", tag == "redCat"), (audioPlay.playBlue, audioPlay.playRed));
        Assert.Single(Host.objects, o => o.name == "Explosion");
    }

    [Fact]
    public void SoundRequestPlaysItsClipOnceAndIsLoweredWhenItHasPlayed()
    {
        Load(globalVars.level2);
        // Debug.Log writes to standard error, which is captured here to count "Playing redKitty"
        // lines. The request is still up at 0.9 s and is down by 1.1 s, past the red clip's 1 s
        // length.
        var (log, error) = (new System.IO.StringWriter(), System.Console.Error);
        System.Console.SetError(log);
        audioPlay.playRed = true;
        Do("wait 0.9");
        System.Console.SetError(error);
        Assert.Single(log.ToString().Split('\n'), l => l == "Playing redKitty");
        Assert.True(audioPlay.playRed);
        Do("wait 0.2");
        Assert.False(audioPlay.playRed);
    }

    [Fact]
    public void CleanupRemovesOnlyRedAndBlueKitties()
    {
        Load(globalVars.level2);
        Do("wait 7.1");
        Script<placeEnemies>().placeAll(1, 0, 0);
        Do("touch Cleanup yellCat");
        Assert.Equal(1, Count("yellCat"));
        Do("touch Cleanup blueCat");
        // Cleanup removes the blue kitty it touched, yet the blue count ends at 79, 69 plus 10,
        // with 229 kitties in all and no points scored.
        Assert.Equal((69 + 10, 229), (Count("blueCat"), placeEnemies.totalKitties));
        Assert.Equal(0, globalVars.playerScore);
    }

    [Fact]
    public void SteeringMovesTheBulletAboutItsAxisAndItDriftsBack()
    {
        Load(globalVars.level2);
        var body = Script<Rigidbody>().transform;
        Do("press MoveLeft");
        // One frame of MoveLeft shifts the bullet 0.08 along x from the body; MoveRight undoes
        // this, and MoveDown shifts z by 0.08.
        Assert.Equal(0.08, (Bullet - body.position).x, 3);
        Do("press MoveRight", "press MoveDown");
        Assert.Equal(0, (Bullet - body.position).x, 3);
        Assert.Equal(0.08, (Bullet - body.position).z, 3);
        Do("press MoveUp", "press MoveLeft", "wait 5");
        // After 5 s without input, the x offset has drifted back from 0.08 to between 0.07 and
        // 0.079.
        Assert.InRange((Bullet - body.position).x, 0.07, 0.079);
    }
}
