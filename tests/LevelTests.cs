/*
 * Runs Program's level through frames and checks walking, jumping, drawn buttons, camera steps,
 * game status, the saved level count, music colours and hazard blinking. Each test first calls
 * Program.Load, which resets the shared static scene, then feeds key strings to Frame, each a 0.1
 * s step.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scene shares the engine's static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelTests
{
    static void Frames(string keys, int count)
    {
        for (int i = 0; i < count; i++)
        {
            Program.Frame(keys);
        }
    }

    [Fact]
    public void TouchButtonsWalkJumpAndAreDrawn()
    {
        Program.Load(1);
        Vector3 position() => Program.player.transform.position;
        // Each right frame moves 0.5, so two frames reach x 1; four left frames then bring the
        // player to −1.
        Frames("r", 2);
        Assert.Equal(1f, position().x, 3);
        Frames("l", 4);
        Assert.Equal(-1f, position().x, 3);
        Program.Frame("j");
        Assert.True(position().y > 0.5f);
        Frames("", 20);
        Assert.Equal(0f, position().y);

        Input.touches = new[] { new Touch { position = new Vector2(150, 600), phase = TouchPhase.Moved } };
        Assert.Equal(0, Program.player.GetComponent<TouchInput>().GetTouchInputWalk());

        TextWriter console = Console.Out;
        StringWriter screen = new StringWriter();
        Console.SetOut(screen);
        Program.Frame("");
        Console.SetOut(console);
        Assert.Equal("left 20 600 62.5 62.5\nright 120 600 62.5 62.5\njump 1160 600 62.5 62.5\n", screen.ToString().Replace("\r", ""));
    }

    [Fact]
    public void CameraStepsOneScreenOnlyWhileTheGameGoesOn()
    {
        Program.Load(1);
        Frames("r", 20);
        // Twenty right frames put the player at x 10, past the view's right edge at 8.89, and the
        // camera one screen width on; six left frames return the player to 7 and the camera to 0.
        Assert.Equal(2 * 5 * 1280 / 720f, Camera.main.transform.position.x, 3);
        Frames("l", 6);
        Assert.Equal(0f, Camera.main.transform.position.x, 3);

        Program.Load(1);
        // Seven left frames put the player at −3.5, on the hazard at −4.
        Frames("l", 7);
        Assert.Equal("GameOver", GameManager.GameStatus());
        Frames("r", 30);
        Assert.Equal(0f, Camera.main.transform.position.x);
    }

    [Fact]
    public void HazardEndsTheGameAndHidesThePlayerUntilTheLevelStartsAgain()
    {
        Program.Load(1);
        Frames("l", 7);
        Assert.Equal("GameOver", GameManager.GameStatus());
        Assert.False(Program.player.GetComponent<SpriteRenderer>().enabled);
        Program.Load(1);
        Assert.Equal("Game", GameManager.GameStatus());
    }

    [Fact]
    public void FinishWinsAndOpensTheNextLevelWithoutLoweringIt()
    {
        PlayerPrefs.SetInt("CountOpenLevels", 0);
        Program.Load(2);
        // Forty right frames pass x 19.5, where the finish at 20 is first within 1 unit.
        Frames("r", 40);
        Assert.Equal("GameWin", GameManager.GameStatus());
        Assert.Equal(3, PlayerPrefs.GetInt("CountOpenLevels"));

        PlayerPrefs.SetInt("CountOpenLevels", 5);
        Program.Load(2);
        Frames("r", 40);
        Assert.Equal("GameWin", GameManager.GameStatus());
        Assert.Equal(5, PlayerPrefs.GetInt("CountOpenLevels"));
    }

    [Fact]
    public void MusicColoursTheBackgroundByBandClampedToOne()
    {
        Program.Load(1);
        // The first frame reads the clip at t 0.1 s, in its 110 Hz second; twenty more frames
        // reach t 2.1 s, in the 6 kHz second.
        Program.Frame("");
        Color bass = Camera.main.backgroundColor;
        Assert.Equal(1f, bass.r);
        Assert.True(bass.g < 0.6f && bass.b < 0.6f);
        Frames("", 20);
        Color treble = Camera.main.backgroundColor;
        Assert.Equal(1f, treble.b);
        Assert.True(treble.r < 0.6f && treble.g < 0.6f);
    }

    [Fact]
    public void HazardBlinksOffForThreeTenthsEveryDelay()
    {
        Program.Load(1);
        SpriteRenderer sprite = Program.hazard.GetComponent<SpriteRenderer>();
        // The checks fall at t 0.1, 0.3, 0.5, 2.0 and 2.2 s.
        Program.Frame("");
        Assert.False(sprite.enabled);
        Frames("", 2);
        Assert.False(sprite.enabled);
        Frames("", 2);
        Assert.True(sprite.enabled);
        Frames("", 15);
        Assert.True(sprite.enabled);
        Frames("", 2);
        Assert.False(sprite.enabled);
    }
}
