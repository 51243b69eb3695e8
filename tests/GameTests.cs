/*
 * Drives the whole game through Example.Run, one frame per text line, and checks the player's
 * height and velocity, obstacle positions, score texts, the time scale and the sound lines printed
 * by the stub AudioSource. Engine state is static, so each test captures the console in its own
 * writer and reloads the scene, which clears and rebuilds the object list.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    readonly StringWriter output = new();

    public GameTests()
    {
        Console.SetOut(output);
        Example.Load();
    }

    static void Play(string lines) => Example.Run(new StringReader(lines));

    static float Height => Example.player.transform.position.y;

    /// <summary>
    /// Splitting on the printed prefix gives one more piece than there are matches, so two nhay
    /// lines give three pieces and a count of 2.
    /// </summary>
    int Count(string clip) => output.ToString().Split("sound " + clip).Length - 1;

    [Fact]
    public void FirstPressStartsTheRoundAndEveryPressJumps()
    {
        var body = Example.player.GetComponent<Rigidbody2D>();
        Play("\n\n");
        Assert.True(Height == 0 && Example.start.enabled);
        Play("space");
        var jump = body.velocity.y;
        Assert.True(Height > 0 && !Example.start.enabled);
        Play("\n\n\n\n");
        Assert.True(body.velocity.y < 0);
        Play("mouse0");
        Assert.Equal(jump, body.velocity.y);
        Assert.Equal(2, Count("nhay"));
    }

    [Fact]
    public void ObstaclesComeMoveLeftAndGo()
    {
        Play("\n\n");
        Assert.Empty(Example.Obstacles());
        Play("space\n\n");
        var first = Assert.Single(Example.Obstacles());
        Assert.InRange(first.transform.position.y, -2.2f, 2.2f);
        Play(new string('\n', 14));
        // The obstacle moves 0.4 a frame, 4 units a second at 0.1 s frames, so from x 6 it reaches
        // 6 - 5.6 = 0.4 after 14 frames.
        Assert.Equal(6 - 0.4f * 14, first.transform.position.x, 0.001f);
        Assert.Single(Example.Obstacles());
        Play("\n\n\n");
        Assert.Equal(2, Example.Obstacles().Count());
        Play(new string('\n', 50));
        Assert.Contains(first, Example.Obstacles());
        Play("\n\n\n");
        Assert.DoesNotContain(first, Example.Obstacles());
    }

    [Fact]
    public void ScoreZoneScoresAndSolidsPlayTheDeathClip()
    {
        Play("space\ndiem\nwall");
        Assert.Equal("1", Example.score.text);
        Assert.Equal((1, 1), (Count("diem"), Count("chet")));
        Assert.Single(SoundCon.instance.gameObject.components.OfType<AudioSource>());
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void FinishEndsTheRoundAndKeepsTheHighScore()
    {
        Play("space\ndiem\ndiem\nFinish");
        Assert.True(Time.timeScale == 0 && Example.end.enabled);
        Assert.Equal("High Score: 2", Example.high.text);
        // The second round scores only 1, so the high score kept from the first round stays 2.
        Play("r\n\nspace\ndiem\nFinish");
        Assert.Equal("High Score: 2", Example.high.text);
    }

    [Fact]
    public void RestartsOnlyAfterTheRoundEnded()
    {
        Play("space\ndiem\nr\n\n");
        Assert.Equal("1", Example.score.text);
        Play("Finish\nr\n\n");
        Assert.Equal(("0", 1f), (Example.score.text, Time.timeScale));
    }
}
