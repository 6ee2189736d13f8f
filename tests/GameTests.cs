/*
 * Plays the example through Example.Run lines and checks active objects, the loaded level, saved
 * L, timeScale and the ad lines the stubs print. xUnit makes a new instance per test, so the
 * constructor gives each test its own console writer and restarts scene 0 with no saved ints.
 * Active goes through GameObject.Find, so an object that exists but is hidden counts as absent.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// One class: the tests share static state, so they run one after another.
public class GameTests
{
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        Console.SetOut(output);
        Example.Start();
    }

    static void Run(params string[] lines)
    {
        foreach (var line in lines)
            Example.Run(line);
    }

    static bool Active(string name) { return GameObject.Find(name) != null; }

    [Fact]
    public void MenuButtonsOpenAndClosePanels()
    {
        Run("click Help");
        Assert.True(Active("HelpPanel"));
        Run("click HelpBack", "click Play");
        Assert.True(Active("LevelPanel"));
        Run("click LevelBack", "click Exit");
        Assert.True(Active("ExitPanel"));
        // Three parts means "Heyzap" appears exactly twice in the output up to here.
        Assert.Equal(3, output.ToString().Split("Heyzap").Length);
        Run("click No");
        Assert.True(Active("MainMenu") && !Active("ExitPanel"));
        Run("click Yes");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void BackKeyStepsBackFromEachPanel()
    {
        Run("key");
        Assert.True(Active("ExitPanel"));
        // Each later key press closes the panel just opened: ExitPanel, then LevelPanel, then
        // HelpPanel.
        Run("key", "click Play", "key", "click Help", "key");
        Assert.True(Active("MainMenu") && !Active("LevelPanel") && !Active("HelpPanel") && !Active("ExitPanel"));
    }

    [Fact]
    public void SoundButtonsSwapAndSwitchTheCameraAudio()
    {
        var audio = GameObject.Find("Main Camera").GetComponent<AudioSource>();
        Run("click SoundOff");
        Assert.True(Active("S_off") && !Active("S_on") && audio.enabled);
        Run("click SoundOn");
        Assert.True(Active("S_on") && !Active("S_off") && !audio.enabled);
    }

    [Fact]
    public void OnlyUnlockedLevelsLoad()
    {
        Run("click Play");
        Assert.True(!Active("Lock1") && Active("Lock2"));
        // Level 2 is still locked with no saved L, so the scene stays at 0.
        Run("click LoadLevel 2");
        Assert.Equal(0, Application.loadedLevel);
        Run("click LoadLevel 1");
        Assert.Equal(1, Application.loadedLevel);
        // The activity indicator line comes from the Handheld stub, so its presence shows the
        // loading path ran.
        Assert.Contains("activity indicator", output.ToString());
    }

    [Fact]
    public void ReachingTheTargetWinsAndAdvancesLOnlyInOrder()
    {
        // The win shows only after a delay: not within 1.5 seconds of the third kill, but within
        // 2.5.
        Run("click Play", "click LoadLevel 1", "kill", "kill", "kill", "wait 1.5");
        Assert.False(Active("WinPanel"));
        Run("wait 1");
        Assert.True(Active("WinPanel") && Time.timeScale == 0 && PlayerPrefs.GetInt("L") == 1);
        Assert.Contains("Unity Ads", output.ToString());
        Run("click Restart", "kill", "kill", "kill", "wait 2.5");
        Assert.True(Active("WinPanel") && PlayerPrefs.GetInt("L") == 1);
    }

    [Fact]
    public void DyingOpensTheLosePanel()
    {
        Run("click Play", "click LoadLevel 1", "die", "wait 2.5");
        Assert.True(Active("LoosePanel") && Time.timeScale == 0);
        Assert.Contains("Unity Ads", output.ToString());
    }

    [Fact]
    public void PauseStopsTimeAndResumeRestartsIt()
    {
        Run("click Play", "click LoadLevel 1", "key", "wait 0.5");
        Assert.True(Active("PausePanel") && Time.timeScale == 0);
        Run("click Resume");
        Assert.True(!Active("PausePanel") && Time.timeScale == 1);
        // Setting pauseFlag directly, with no key press, must also bring back PausePanel.
        GameManager.pauseFlag = true;
        Run("wait 0.5");
        Assert.True(Active("PausePanel"));
    }

    [Fact]
    public void RestartNextAndHomeLeaveTheLevel()
    {
        Run("click Play", "click LoadLevel 1", "kill", "kill", "kill", "wait 2.5", "click Restart");
        Assert.True(Application.loadedLevel == 1 && !Active("WinPanel"));
        // Next ends with LevelPanel shown, which is why a LoadLevel click can follow; the win on
        // level 1 unlocked level 2.
        Run("click Next", "click LoadLevel 2");
        Assert.Equal(2, Application.loadedLevel);
        Run("click Home");
        Assert.True(Application.loadedLevel == 0 && Active("MainMenu"));
        Assert.Contains("Unity Ads", output.ToString());
    }

    [Fact]
    public void StartAppBackQuitsOnlyWhenNoAdIsLeft()
    {
        // The first press shows the StartApp stub's one loaded ad and does not quit; with no ad
        // left, the second press quits.
        Run("key");
        Assert.Contains("StartApp", output.ToString());
        Assert.False(Engine.quit);
        Run("key");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void WinningTheLastLevelUnlocksEveryLevel()
    {
        // Saving L as 5 unlocks level 6; sixteen kills then win it, and winning the last level
        // sets L to 6 with all six locks hidden.
        PlayerPrefs.SetInt("L", 5);
        Run("click Play", "click LoadLevel 6");
        for (int i = 0; i < 16; i++)
            Run("kill");
        Run("wait 2.5", "click Next");
        Assert.True(Active("LevelPanel") && PlayerPrefs.GetInt("L") == 6);
        for (int n = 1; n <= 6; n++)
            Assert.False(Active("Lock" + n));
    }
}
