// Does the engine's part in a terminal: builds scene 0, runs frames, keys in, text out.
using System;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;

/// <summary>
/// Load builds a fresh GameLoop and registers itself as SceneManager's loader, so a reload from
/// inside the game replaces the instance Main steps.
/// </summary>
public static class Scene {
    public static GameLoop game;

    public static void Load(int index) {
        game = new GameLoop { text = new UnityEngine.UI.Text(), component = new AudioSource() };
        UnityEngine.SceneManagement.SceneManager.loader = Load;
    }

    static void Main() {
        Load(0);
        string shown = null;
        while (true) {
            Thread.Sleep(50);
            KeyCode? down = null;
            // Reads at most one key per frame; a ConsoleKey whose name matches no KeyCode, such as
            // Enter, counts as no key.
            if (Console.KeyAvailable && Enum.TryParse(Console.ReadKey(true).Key.ToString(), out KeyCode key)) {
                down = key;
            }
            game.Step(0.05f, down);
            // Redraws only when the text changes, stripping rich-text tags such as <color=orange>
            // first.
            if (game.text.text != shown) {
                shown = game.text.text;
                Console.Clear();
                Console.WriteLine(Regex.Replace(shown, "<[^>]*>", ""));
            }
        }
    }
}
