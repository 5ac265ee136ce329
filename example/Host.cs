// Does Unity's part: builds the scenes as the editor would, runs frames and prints the screen.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// The scene builders set these, and they outlast scene loads; player stays null in the menu
    /// scene, so Command uses it to tell which scene is loaded.
    /// </summary>
    static MusicSettings settings;
    static AudioSource music, sfx;
    static Move player;

    public static void Main()
    {
        Start();
        while (!Application.quitRequested && System.Console.ReadLine() is string line)
        {
            System.Console.WriteLine(Command(line));
        }
    }

    /// <summary>
    /// Registers the builders at build indices 0 and 1, then loads 0. The empty command matches no
    /// case and runs one frame so Start methods fire.
    /// </summary>
    public static string Start()
    {
        SceneManager.scenesInBuild = new System.Action[] { MainMenu, Game };
        SceneManager.LoadScene(0);
        return Command("");
    }

    public static string Command(string line)
    {
        string[] words = line.Split(' ');
        // Only the last word is parsed; without a number, value is 0 and the music and sfx cases
        // are skipped.
        bool number = float.TryParse(words.Last(), out float value);
        // Only Menus on live objects are found: in the game scene the one on the game-over object
        // counts only once that object is active, so play before game over does nothing.
        Menu menu = Object.FindObjectsOfType<Menu>().FirstOrDefault();
        // In the game scene settings still points at the cleared menu panel; the player check
        // keeps it from being used.
        bool open = player == null && settings.gameObject.activeSelf;
        switch (words[0])
        {
            case "play": menu?.Play(); break;
            case "quit": menu?.Quit(); break;
            case "settings": menu?.Settings(); break;
            case "back" when open: menu.SettingsOff(); break;
            case "music" when open && number: settings.audioManager.OnMusicVolumeChange(settings.musicVolumeSlider.value = value); break;
            case "sfx" when open && number: settings.audioManager.OnSFXVolumeChange(settings.sfxVolumeSlider.value = value); break;
            // The key counts as pressed for the next frame only, since Engine.Frame clears it at
            // the end of every frame.
            case "space": Input.keyDown = KeyCode.Space; break;
            case "c": Input.keyDown = KeyCode.C; break;
        }
        // At least one frame always runs; wait N runs N*60 frames of 1/60 s, so wait 2 advances
        // 120 frames, two seconds at time scale 1.
        for (int frame = 0; frame == 0 || words[0] == "wait" && frame < value * 60; frame++)
        {
            Engine.Frame(1f / 60f);
        }
        if (player == null)
        {
            return $"menu: settings {(settings.gameObject.activeSelf ? "open" : "closed")}, sliders {settings.musicVolumeSlider.value} "
                + $"{settings.sfxVolumeSlider.value}, volumes {music.volume} {sfx.volume}";
        }
        Sxore score = Object.FindObjectsOfType<Sxore>()[0];
        // Templates under the inactive prefab parent are not live, so only spawned platforms
        // appear, each as tag and x to one decimal.
        var platforms = Object.FindObjectsOfType<GroundMove>().Select(p => $" {p.tag}@{p.transform.position.x:0.0}");
        return $"game: {score.scoreTxt.text}, {score.bestScoreTxt.text}, {player.tag} {player.GetComponent<SpriteRenderer>().color}, "
            + $"height {player.transform.position.y:0.00}, camera {Object.FindObjectsOfType<CameraMove>()[0].transform.position.y:0.00}, "
            + $"platforms {platforms.Count()}:{string.Concat(platforms)}{(player.over.activeSelf ? ", GAME OVER" : "")}";
    }

    static GameObject Make(string tag = "Untagged", float x = 0f, float y = 0f, GameObject parent = null)
    {
        GameObject obj = new GameObject { tag = tag };
        obj.transform.position = new Vector3(x, y);
        obj.transform.parent = parent?.transform;
        return obj;
    }

    static void MainMenu()
    {
        GameObject panel = Make();
        panel.SetActive(false);
        player = null;
        music = Make("Music").AddComponent<AudioSource>();
        sfx = Make("SFX").AddComponent<AudioSource>();
        settings = panel.AddComponent<MusicSettings>();
        settings.musicVolumeSlider = panel.AddComponent<Slider>();
        settings.sfxVolumeSlider = panel.AddComponent<Slider>();
        settings.audioManager = Make().AddComponent<SoundSettings>();
        Make().AddComponent<Menu>().obj = panel;
    }

    static void Game()
    {
        GameObject ground = Make(y: -1f), body = Make("Red"), over = Make(), prefabs = Make();
        ground.layer = 8;
        // The ground is centred at y -1 and is 1 high, and so is the player's collider, so
        // Physics2D.Step rests the body at -1 + (1 + 1) / 2 = 0.
        ground.AddComponent<Collider2D>().size = new Vector2(1000f, 1f);
        over.SetActive(false);
        over.AddComponent<Menu>().obj = over;
        // The template platforms sit under this inactive parent, so they get no Update, physics or
        // trigger calls.
        prefabs.SetActive(false);
        player = body.AddComponent<Move>();
        body.AddComponent<Rigidbody2D>();
        body.AddComponent<Animator>();
        body.AddComponent<SpriteRenderer>();
        body.AddComponent<Collider2D>();
        player.particle = body.AddComponent<ParticleSystem>();
        player.source = body.AddComponent<AudioSource>();
        player.curentTag = new[] { "Red", "Green", "Blue" };
        player.groundLayer = new LayerMask(1 << 8);
        player.over = over;
        CameraMove camera = Make(y: 1f).AddComponent<CameraMove>();
        camera.target = body.transform;
        camera.offset = new Vector3(0f, 1f, -10f);
        SpawnPlatforms spawner = Make().AddComponent<SpawnPlatforms>();
        spawner.transformSpawn = Make(x: 12f).transform;
        spawner.par = Make(parent: Make()).transform;
        spawner.time = 2f;
        spawner.speed = 0.01f;
        spawner.platform = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject platform = spawner.platform[i] = Make(player.curentTag[i], parent: prefabs);
            // As triggers, platforms are passed through and report OnTriggerEnter2D to the
            // player's scripts instead of being stood on.
            platform.AddComponent<Collider2D>().isTrigger = true;
            platform.AddComponent<SpriteRenderer>().color = player.playerColors[i];
            GroundMove move = platform.AddComponent<GroundMove>();
            move.speed = -3f;
            move.speedUp = -0.05f;
        }
        Sxore score = Make().AddComponent<Sxore>();
        score.scoreTxt = Make().AddComponent<Text>();
        score.bestScoreTxt = Make().AddComponent<Text>();
    }
}
