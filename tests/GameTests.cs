/*
 * Each theory runs a |-separated command list through the host, keeps only the last output and
 * checks that it contains the expected text; restart reloads the menu scene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in's state is static: the tests stay in one class.
public class GameTests
{
    // The game spawns red platforms only, the player's first colour.
    public GameTests()
    {
        // Statics survive between tests, so stored values and the time scale are reset before the
        // scenes are rebuilt.
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1f;
        Host.Start();
        // Added after Start so that this += handler runs after Game has built the spawner, cutting
        // its prefab array to the first, red, entry.
        SceneManager.scenesInBuild[1] += () => System.Array.Resize(ref Object.FindObjectsOfType<SpawnPlatforms>()[0].platform, 1);
    }

    [Theory]
    [InlineData("settings", "open, sliders 0.7 1, volumes 0.7 1")]
    [InlineData("settings|music 0.3|sfx 0.5|back", "closed, sliders 0.3 0.5, volumes 0.3 0.5")]
    [InlineData("settings|music 0.3|sfx 0.5|restart|settings", "open, sliders 0.3 0.5, volumes 0.3 0.5")]
    [InlineData("play|space|wait 0.3", "height 2.53, camera 2.69")]
    [InlineData("play|space|wait 0.3|space|wait 1.9", "height 0.00")]
    [InlineData("play|c|c|c|c", "Green RGBA(0, 1, 0, 1)")]
    [InlineData("play|c|wait 4|play|wait 1", "Score: 1, Best score: 4, Red RGBA(1, 0, 0, 1), height 0.00")]
    [InlineData("play|wait 39.9", "platforms 19: Red@-147.5")]
    [InlineData("play|wait 40.3", "platforms 18: Red@-139.6")]
    [InlineData("play|c|wait 4|wait 60", "platforms 2: Red@0.9 Red@7.2, GAME OVER")]
    public void CommandsShow(string commands, string shown)
    {
        Assert.Contains(shown, commands.Split('|').Aggregate("", (_, c) => c == "restart" ? Host.Start() : Host.Command(c)));
    }

    [Fact]
    public void Quit()
    {
        Host.Command("quit");
        Assert.True(Application.quitRequested);
    }
}
