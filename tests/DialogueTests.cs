/*
 * Plays the main menu and the dialogue scene through steps written in the example host's syntax,
 * then checks which scene is loaded and which label is shown. Answer paths that end the talk lead
 * to level2 once StartGame is pressed, and being sued leads back to the main menu.
 */
using UnityEngine;
using Xunit;

public class DialogueTests : Play
{
    [Fact]
    public void PinchingLeadsToTheBandAidAndAFinishedTalkStartsTheLevel()
    {
        Load("mainMenu");
        Do("type Bob", "click confirm", "click Start", "press StartGame");
        Assert.Equal("dialogue", Host.level);
        Do("click So what happens now?", "click Hmm no. I choose to wake up.", "click I don't believe you. I'm pinching myself really hard now!");
        Assert.Equal("That looked like it hurt. Want a band aid?", Label);
        Do("click I am the greatest villain in the world, I don't need a puny band aid!", "press StartGame");
        Assert.Equal(globalVars.level2, Host.level);
        Do("press Exit");
        // After Exit, the label starts with "Hello" joined to the name typed on the menu.
        Assert.StartsWith("HelloBob\n", Label);
    }

    [Fact]
    public void TheLastAnswerStartsTheLevel()
    {
        Load("dialogue");
        Do("click So what happens now?", "click Silence! I will kill you.", "click I will still kill you and burn your bones!",
            "click I will infuse you into an artificial body just to be able to kill you!", "click Press SPACE to start.");
        Assert.Equal(globalVars.level2, Host.level);
    }

    [Theory]
    [InlineData("click I am a mighty villain! I don't have a conscience!", "click Well, you're fired!", "click Please don't!")]
    [InlineData("click I am a mighty villain! I don't have a conscience!", "click Go on already.")]
    [InlineData("click Booring.", "click So go on already.", "click Booring")]
    public void EveryEndedTalkStartsTheLevelOnStartGame(params string[] answers)
    {
        Load("dialogue");
        Do(answers);
        Do("press StartGame");
        Assert.Equal(globalVars.level2, Host.level);
    }

    [Fact]
    public void KeysAnswerAndBeingSuedEndsTheGame()
    {
        Load("dialogue");
        // A down arrow followed by Confirm answers with the second choice, without the mouse.
        Do("key DownArrow", "press Confirm");
        Assert.Equal(" I'm a freelancer. Your subconcious just hired me.", Label);
        // The lost message must show within 14 s of "So sue me!", and the main menu must be loaded
        // one second later.
        Do("click Well, you're fired!", "click So sue me!", "wait 14");
        Assert.Equal("You lost. (Press ESC to return to main menu and restart)", Label);
        Do("wait 1");
        Assert.Equal("mainMenu", Host.level);
    }
}
