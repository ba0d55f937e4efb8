/*
 * Each test starts from a clean run. LoadScene destroys every object, the static
 * AdManager.Instance is cleared, console output is captured, and Player.Start builds a fresh game.
 * Count feeds lines as frames and counts how often a text appears in all output since the
 * constructor, so Start's own output counts too. Most assertions compare these counts with
 * expected log fragments.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests {
    private readonly MessageTracking tracking = new("game", new("home", null));
    private readonly StringWriter output = new();

    public GameTests() {
        UnityEngine.SceneManagement.SceneManager.LoadScene("Game");
        // The static field outlives the destroyed objects, so it has to be cleared separately.
        AdManager.Instance = null;
        Console.SetOut(output);
        Player.Start();
    }

    private int Count(string text, params string[] lines) {
        Array.ForEach(lines, Player.Frame);
        // Counts non-overlapping matches: output "a x a" split on "a" gives 3 pieces, so the count
        // is 2.
        return output.ToString().Split(text).Length - 1;
    }

    [Theory]
    [InlineData("player is rewarded", 2, "reward", "", "reward", "")]
    [InlineData("active: False\nscene Home loaded\nevent game back_key ", 1, "back")]
    [InlineData("Showed", 1, "back", "back", "win", "pause")]
    [InlineData("Showed", 2, "win", "pause", "closead", "win")]
    [InlineData("Play?\nRateUsDialogContext { Key = later } shown, 2 open", 1, "win", "rate later")]
    [InlineData("click\nevent rateussubmit 0 \nevent rate_dialog close ", 1, "rate later", "close", "close")]
    public void LinesPrint(string text, int times, params string[] lines) { Assert.Equal(times, Count(text, lines)); }

    [Fact]
    public void AdsStartOnce() {
        // This second AdManager exists before any frame. The test allows one banner line in total,
        // and either the copy's Givehim must stay false or Player.Ads must be gone from the scene.
        AdManager copy = (AdManager)new GameObject("AdManager").AddComponent(typeof(AdManager));
        Assert.Equal(1, Count("BANNER", "reward"));
        Assert.False(copy.Givehim || GameObject.Scene.Contains(Player.Ads.gameObject));
    }

    [Fact]
    public void Interstitial() {
        Player.Frame("win");
        Assert.True(Player.Ads.InterstitialLoaded);
        Player.Frame("closead");
        Assert.True(Player.Ads.InterstitialClosed && !Player.Ads.InterstitialLoaded);
    }

    [Fact]
    public void EscapeBgShowsWhenSaved() {
        CPlayerPrefs.SetBool("pref_key_escaped", true);
        Player.Start();
        // Only the in-memory value goes back to false; nothing is saved to the file.
        CPlayerPrefs.SetBool("pref_key_escaped", false);
        Assert.Equal(1, Count("False\ngameView active: True\nsuccessEscapeBg active: True"));
    }

    [Fact]
    public void WinShowsDramaOrLevelClear() {
        // Contexts are compared through their record ToString, so all fields must match. The open
        // count goes 1, 2, 3 because earlier dialogs are never closed.
        Assert.Equal(1, Count(new LevelClearDialogContext(0, false, tracking) + " shown, 1 open", "win"));
        Assert.Equal(1, Count(new DramaContext(1, new("escape"), false, tracking) + " shown, 2 open", "level 1", "win"));
        Assert.Equal(1, Count(new LevelClearDialogContext(2, true, tracking) + " shown, 3 open", "level 2", "win"));
    }

    [Fact]
    public void PauseAndQuitSave() {
        // The file is deleted first, so only "pause" can create it. It is then moved away, so
        // "quit" has to write a new one.
        File.Delete("playerprefs.txt");
        Assert.Equal(1, Count("Showed", "resume", "pause"));
        File.Move("playerprefs.txt", "paused.txt", true);
        Player.Frame("quit");
        Assert.True(File.Exists("playerprefs.txt"));
    }

    [Theory]
    [InlineData("rate later", "later", 0)]
    [InlineData("rate", "", 1)]
    public void Submit(string rate, string key, int saved) {
        // "rate" with no key word gives Key "", so that case reads and writes the empty key. Two
        // "submit" lines must still log the submit text once.
        PlayerPrefs.SetInt(key, 1);
        Assert.Equal(1, Count("YOUR_APP_PACKAGE_NAME\nevent rate_dialog submit ", rate, "submit", "submit"));
        Assert.Equal(saved, PlayerPrefs.GetInt(key, 0));
    }
}
