/*
 * Drives Host with space-separated input lines and checks the text screen it prints. Play first
 * resets statics that survive a scene reload (StartGame, isPlaying, timeScale), then reloads the
 * scene before feeding in the lines. Jobs checks substrings that must and must not appear in the
 * last screen. RulesOffScreen also moves objects and sets score fields directly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HostTests
{
    static string Play(string lines)
    {
        (Score.StartGame, Application.isPlaying, Time.timeScale) = (false, true, 1);
        Host.Load();
        // Only the last line's screen is kept; the outputs of earlier lines are dropped.
        return lines.Split(' ').Aggregate("", (_, line) => Host.Play(line));
    }

    [Theory]
    [InlineData("GameStart 120", "Block|Coin|Roof|Title (0.0, 10.0)", "Wall")]
    [InlineData("GameStart Space 30", "Player (0.0, 2.", "Player (0.0, 0.0)")]
    [InlineData("GameStart Space 30 Space 60", "Player (0.0, 0.0)", "DeadEffect")]
    [InlineData("GameStart2 240", "DeadEffect|Board (0.0, 0.0)| 0 189 189", "Player")]
    [InlineData("GameStart 240 Retry", "Block", "DeadEffect")]
    [InlineData("GameStart 240 Back 60", "Title (0.0, 0.0)| 0 0 0", "Block")]
    public void Jobs(string lines, string shown, string notShown)
    {
        var screen = Play(lines);
        Assert.All(shown.Split('|'), text => Assert.Contains(text, screen));
        Assert.DoesNotContain(notShown, screen);
    }

    [Fact]
    public void RulesOffScreen()
    {
        Play("GameStart LeftShift 60");
        Assert.True(GameObject.scene.Find(o => o.name == "Player").transform.localScale.y < 0.51f);
        // Puts the coin at the origin, where the player stands, so the next frames touch it.
        GameObject.scene.Find(o => o.name == "Coin").transform.position = new();
        Host.Play("2");
        Assert.Equal(100, Host.score.coinCount);
        Host.score.scoreCount = 3001;
        var screen = Host.Play("700");
        Assert.Contains("Wall", screen);
        Assert.DoesNotContain("Block", screen);
        Assert.True(Time.timeScale > 1);
        Host.Play("QuitGame");
        Assert.False(Application.isPlaying);
    }
}
