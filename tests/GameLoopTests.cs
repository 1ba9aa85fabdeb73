/*
 * Drives the shared Scene.game frame by frame with chosen time steps and keys, then checks its
 * displayed text. Each test starts by reloading scene 0 so it gets a fresh game.
 */
using System;
using UnityEngine;
using Xunit;

public class GameLoopTests {
    /// <summary>
    /// A zero-second step still runs Update, so the game can react to a key or redraw without time
    /// moving on.
    /// </summary>
    static string Run(float seconds, KeyCode? down = null) {
        Scene.game.Step(seconds, down);
        return Scene.game.text.text;
    }

    /// <summary>
    /// Replays the intro timing of 0, 3 and 2 seconds, which ends on the key prompt.
    /// </summary>
    static void ToPrompt() {
        Scene.Load(0);
        Run(0f);
        Run(3f);
        Run(2f);
    }

    [Fact]
    public void IntroThenMusicAndPrompt() {
        Scene.Load(0);
        Run(0f);
        Assert.Contains("wrong", Run(2.5f));
        Assert.Contains("fast!", Run(0.5f));
        Assert.Contains("fast!", Run(1.5f));
        Assert.Matches("Press <color=orange>'[AETLQMYZGFDP]'", Run(0.5f));
        Assert.True(Scene.game.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void TenRightKeysWinAnArgument() {
        ToPrompt();
        for (int i = 1; i <= 100; i++) {
            // Presses the key shown between quotes: "Press <color=orange>'Q'" splits on the quote
            // to give "Q". The following zero steps let the game react and redraw.
            Run(0f, Enum.Parse<KeyCode>(Scene.game.text.text.Split('\'')[1]));
            Run(0f);
            // Integer division expects one won argument per ten correct keys, so after 25 keys the
            // count reads 2.
            Assert.Contains("won <color=cyan>" + i / 10 + "<", Run(0f));
        }
    }

    [Fact]
    public void WrongKeyIsIgnoredTimeRunsOutAndEscapeRestarts() {
        ToPrompt();
        // Presses a key other than the one asked for, E when the prompt shows A, so the press
        // should change nothing.
        Assert.Contains(">3<", Run(2.5f, Scene.game.text.text.Contains("'A'") ? KeyCode.E : KeyCode.A));
        Assert.Contains("argument!\n<size=35>You won <color=cyan>0<", Run(0.5f));
        Assert.Contains("lost", Run(1f, KeyCode.A));
        Run(0f, KeyCode.Escape);
        Assert.Contains("wrong", Run(0f));
    }
}
