// The start: does the engine's part. Builds the scenes, runs frames and reads typed lines.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Example
{
    /// <summary>
    /// Stops when input ends or a command sets Engine.quit; the flag is checked before reading, so
    /// the line that quits still gets its answer.
    /// </summary>
    public static void Main()
    {
        Start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Console.WriteLine(Run(line));
    }

    public static void Start()
    {
        // Sets buildScene before LoadLevel, which calls it at once; the Frame then runs Awake and
        // Start for scene 0.
        PlayerPrefs.ints.Clear();
        Engine.quit = false;
        Engine.buildScene = Build;
        Application.LoadLevel(0);
        Engine.Frame();
    }

    public static string Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "click":
                // Takes the first behaviour on an active object with a public method of that name
                // and passes the other words as ints, so "click LoadLevel 2" calls LoadLevel(2).
                var button = Engine.Behaviours().FirstOrDefault(c => c.GetType().GetMethod(words[1]) != null);
                if (button == null)
                    return "no active object has " + words[1];
                button.GetType().GetMethod(words[1]).Invoke(button, words.Skip(2).Select(w => (object)int.Parse(w)).ToArray());
                break;
            case "key":
                // Escape reads as down for this frame and as up for the frame at the end of Run,
                // so one press spans two frames.
                Input.down = KeyCode.Escape;
                Engine.Frame();
                Input.down = null;
                Input.up = KeyCode.Escape;
                break;
            case "kill":
                EnemiesCounter.count++;
                break;
            case "die":
                GameManager.looseFlag = true;
                break;
            case "wait":
                // Counts frames of 0.02 seconds, so "wait 1.5" runs about 75; coroutine waits
                // shrink by frameTime times timeScale, so they stall while timeScale is 0.
                for (float t = 0; t < float.Parse(words[1], CultureInfo.InvariantCulture); t += Engine.frameTime)
                    Engine.Frame();
                break;
        }
        Engine.Frame();
        Input.up = null;
        var names = Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.name);
        return "scene " + Application.loadedLevel + ": " + string.Join(", ", names) + "; L=" + PlayerPrefs.GetInt("L") + "; timeScale=" + Time.timeScale;
    }

    static GameObject Panel(string name)
    {
        var panel = new GameObject(name);
        // Hidden objects are skipped by GameObject.Find, by Run's list and by the frame loop.
        panel.SetActive(false);
        return panel;
    }

    static void Build(int scene)
    {
        if (scene == 0)
        {
            new GameObject("Main Camera").AddComponent<AudioSource>();
            var main = new GameObject("Main").AddComponent<Main>();
            main.MainMenu = new GameObject("MainMenu");
            main.LevelPanel = Panel("LevelPanel");
            main.ExitPanel = Panel("ExitPanel");
            main.HelpPanel = Panel("HelpPanel");
            main.S_on = new GameObject("S_on");
            main.S_off = Panel("S_off");
            // LevelManager sits on the hidden LevelPanel, so its Awake and Start wait until a
            // frame runs while that panel is shown.
            var levels = main.LevelPanel.AddComponent<LevelManager>();
            levels.Lock = Enumerable.Range(1, 6).Select(n => new GameObject("Lock" + n)).ToArray();
            levels.Loading = Panel("Loading");
            levels.Back = new GameObject("Back");
            new GameObject("StartAppBackPlugin").AddComponent<StartAppBackPlugin>();
        }
        else
        {
            var game = new GameObject("GameManager").AddComponent<GameManager>();
            game.WinPanel = Panel("WinPanel");
            game.LoosePanel = Panel("LoosePanel");
            game.PausePanel = Panel("PausePanel");
            game.gameObject.AddComponent<EnemiesCounter>();
        }
    }
}
