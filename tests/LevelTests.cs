/*
 * Drives the built game in a process of its own through Host: each test lists commands, reads back
 * the text of every show and checks the printed tree of active objects, the timeScale and the
 * audio pause. Reach builds the shared path of winning each earlier level and then loading the
 * wanted one. Two tests instead build objects or the Levels scene in this process and call
 * PlayerLoop directly, so they share its static state.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Host;
using N = System.Numerics;

public class LevelTests
{
    // From the start, wins each level before `level` in turn, then plays `level` up to its
    // instruction panel.
    static List<string> Reach(int level)
    {
        // Play leads to the showroom, whose Playbtn leads on to the level buttons.
        var commands = new List<string> { "click Play", "click Playbtn" };
        for (int n = 1; n < level; n++)
            commands.AddRange(new[] { $"click Level{n}", "wait 4.1", "hit Finish", "click Next", "wait 0.1" });
        commands.AddRange(new[] { $"click Level{level}", "wait 4.1" });
        return commands;
    }

    static string[] Shows(IEnumerable<string> commands, params string[] more) => Host.Shows(commands.Concat(more).ToArray());

    [Fact]
    public void ChosenLevelLoadsAfterFourSecondsWithTheShowroomCarAtItsStart()
    {
        // At 3.9 s the menu is still up and at 4.1 s the level is; the bought Car1 stands at
        // Start2, turned 60 degrees about y, printed as (0, sin 30°, 0, cos 30°).
        var shows = Shows(MenuTests.Earn(5), "click Play", "click NextCar", "click buybtn", "click Playbtn", "click Level2", "wait 3.9", "show", "wait 0.2", "show");
        Assert.StartsWith("MainMenu", shows[0]);
        Assert.StartsWith("Levels", shows[1]);
        // Adjacent lines prove that Level2 is the only active level and Instructions2 the only
        // active instruction panel.
        Assert.Contains("levels\n  Level2\nlevelpos", shows[1]);
        Assert.Contains("Instructionpanels\n  Instructions2\n    InsPnl\n", shows[1]);
        Assert.Contains("\nCar1 at (200.00, 0.00, 20.00) (0.00, 0.50, 0.00, 0.87)\n", shows[1]);
        Assert.DoesNotContain("Car0", shows[1]);
    }

    [Fact]
    public void EachLevelInTurnHasItsTimeLimitAndOpensTheNext()
    {
        var commands = new List<string> { "click Play", "click Playbtn" };
        for (int n = 1; n <= 10; n++)
            commands.AddRange(new[] { $"click Level{n}", "wait 4.1", "click InsPnl", "show", "hit Finish", "click Next", "wait 0.1" });
        var shows = Host.Shows(commands.ToArray());
        // Level n's time limit as the timebox prints it in minutes and seconds, just after the
        // instructions close.
        var limits = new[] { "00:54", "00:59", "01:04", "01:09", "01:09", "01:19", "01:09", "02:29", "02:49", "02:49" };
        for (int n = 1; n <= 10; n++)
        {
            var show = shows[n - 1];
            Assert.Contains($"levels\n  Level{n}\nlevelpos", show);
            Assert.Contains("Instructionpanels\nFcameras\nHUD\n  Pause\nMinimap\n", show);
            Assert.Contains($"timebox \"{limits[n - 1]}\"", show);
            // The spawner with its enemy is shown from level 7 on and not before.
            Assert.Equal(n >= 7, show.Contains("Enemyspawner\n  Enemy\n"));
        }
    }

    [Fact]
    public void TimerOutsideTheTenLevelsKeepsItsInspectorValue()
    {
        // The new object joins PlayerLoop.objects, so one frame starts and updates its Timerer; 42
        // s less one 0.02 s frame reads 00:41.
        GuiManager.lvlNumber = 11;
        var box = new GameObject("timebox");
        box.AddComponent<Text>();
        box.AddComponent<Timerer>().myTimersec = 42;
        PlayerLoop.Frame(0.02f);
        Assert.Equal("00:41", box.GetComponent<Text>().text);
    }

    [Fact]
    public void RunningOutOfTimeFailsTheLevelAndFreezesIt()
    {
        // Level 1's limit is 00:54: after 30 s it reads 00:24 and the level still runs; 24 s later
        // it has failed and time is frozen at 0.0001.
        var shows = Shows(Reach(1), "click InsPnl", "wait 30", "show", "wait 24", "show");
        Assert.Contains("timebox \"00:24\"", shows[0]);
        Assert.DoesNotContain("LevelFailed", shows[0]);
        Assert.Contains("LevelFailed\n  Home\n  Restart\n", shows[1]);
        Assert.DoesNotContain("Car0", shows[1]);
        Assert.Contains("timeScale 0.0001", shows[1]);
    }

    [Fact]
    public void FinishPaysAThousandAndCompletesTheLevel()
    {
        // The balance shows 1000 in the showroom; six spaces of indent put the level buttons under
        // Canvas, LevelSelect and levelsPanel.
        var shows = Shows(Reach(1), "hit Finish", "show", "click Home", "wait 0.1", "click Play", "show", "click Playbtn", "show");
        Assert.Contains("LevelComplete\n  Home\n  Next\n  Restart\n", shows[0]);
        Assert.DoesNotContain("Car0", shows[0]);
        Assert.Contains("Balance \"1000\"", shows[1]);
        Assert.Contains("      Level2\n", shows[2]);
        Assert.Contains("      Level3 locked\n", shows[2]);
    }

    [Fact]
    public void FinishPaysOnceWhenTwoCollidersEnterIt()
    {
        // No command can make the car enter twice, so the level runs in this process.
        GuiManager.lvlNumber = 1;
        // Load(0) picks the first added scene; in this process only this test adds one.
        PlayerLoop.AddScene("Levels", Scenes.Levels);
        PlayerLoop.Load(0);
        PlayerLoop.Frame(0.02f);
        // The car is looked up after the first frame, through its first child's collider, as the
        // hit command does.
        var car = GameObject.FindGameObjectWithTag("Player").transform.GetChild(0).GetComponent<Collider>();
        var finish = PlayerLoop.objects.Find(o => o.name == "Finish");
        finish.SendMessage("OnTriggerEnter", car);
        finish.SendMessage("OnTriggerEnter", car);
        // Two entries give 1000, not 2000.
        Assert.Equal(1000, PlayerPrefs.GetFloat("highscores"));
    }

    [Fact]
    public void GroundFailsAtOnceAndAnAnimalFourSecondsLater()
    {
        var ground = Shows(Reach(1), "click InsPnl", "hit Ground", "show")[0];
        Assert.Contains("LevelFailed\n", ground);
        Assert.DoesNotContain("Minimap", ground);

        // 3.9 s after hitting the bear the level still runs; at 4.1 s it has failed.
        var shows = Shows(Reach(1), "click InsPnl", "hit Bear", "wait 3.9", "show", "wait 0.2", "show");
        Assert.DoesNotContain("LevelFailed", shows[0]);
        Assert.Contains("LevelFailed\n", shows[1]);
    }

    /// <summary>
    /// Takes the "at ..." text of the line that is exactly name, indent included, or an empty
    /// string if there is none.
    /// </summary>
    static string At(string show, string name) => Regex.Match(show, $"\n{Regex.Escape(name)} (at .*)\n").Groups[1].Value;

    [Fact]
    public void FieldAndEnemyExplodeAtTheCarAndTheEnemyEndsTheLevel()
    {
        // Level 7 is the first with the enemy; each explosion copy must stand where the car's
        // expoPoint is, and the level completes within 3 s of the enemy hit.
        var shows = Shows(Reach(7), "click InsPnl", "hit fld", "show", "hit Enemy", "show", "wait 3", "show");
        Assert.Equal(At(shows[0], "  expoPoint"), At(shows[0], "Expo(Clone)"));
        Assert.Equal(At(shows[1], "  expoPoint"), At(shows[1], "Expo2(Clone)"));
        Assert.Contains("\nDramaScene\n", shows[1]);
        Assert.DoesNotContain("HUD", shows[1]);
        Assert.DoesNotContain("Minimap", shows[1]);
        Assert.DoesNotContain("LevelComplete", shows[1]);
        Assert.Contains("LevelComplete\n", shows[2]);
    }

    [Fact]
    public void DestinationStopsTheCarForTheDramaAndTheTriggerShowsTheLevelsCamera()
    {
        var show = Shows(Reach(2), "click InsPnl", "hit Destination", "hit FinishCamTrigger", "show")[0];
        Assert.Contains("\nCar0 kinematic at", show);
        Assert.DoesNotContain("HUD", show);
        Assert.DoesNotContain("Minimap", show);
        Assert.Contains("\nDramaScene\n", show);
        Assert.Contains("Fcameras\n  Fcamera2\n", show);
    }

    [Fact]
    public void PedestrianWalksItsLoopFacingWhereItGoes()
    {
        var points = new Dictionary<string, N.Vector3> { ["pointq"] = new(20, 0, 0), ["pointr"] = new(20, 0, 20), ["points"] = new(0, 0, 20), ["pointu"] = new(0, 0, 0) };
        // 72 samples a quarter second apart, 18 s of walking; each gives the position and where +z
        // points after the printed rotation.
        var samples = Shows(Reach(1), Enumerable.Repeat(new[] { "wait 0.25", "show" }, 72).SelectMany(c => c).ToArray()).Select(show =>
        {
            var f = Regex.Match(show, @"\nPedestrian at \((.+?), (.+?), (.+?)\) \((.+?), (.+?), (.+?), (.+?)\)").Groups.Values.Skip(1).Select(g => float.Parse(g.Value)).ToArray();
            return (at: new N.Vector3(f[0], f[1], f[2]), forward: N.Vector3.Transform(N.Vector3.UnitZ, new N.Quaternion(f[3], f[4], f[5], f[6])));
        }).ToList();

        var nearest = samples.Select(s => points.MinBy(p => N.Vector3.Distance(p.Value, s.at)).Key);
        // Consecutive repeats collapse, leaving the order of waypoints visited.
        var visits = nearest.Where((p, i) => i == 0 || p != nearest.ElementAt(i - 1));
        Assert.Equal(new[] { "pointu", "pointq", "pointr", "points", "pointu", "pointq" }, visits);

        // Away from every waypoint by over 3 units, the facing must be within about 26 degrees
        // (arccos 0.9) of the way to the next sample.
        for (int i = 0; i + 1 < samples.Count; i++)
            if (points.Values.All(p => N.Vector3.Distance(p, samples[i].at) > 3))
                Assert.True(N.Vector3.Dot(samples[i].forward, N.Vector3.Normalize(samples[i + 1].at - samples[i].at)) > 0.9f);
    }

    [Fact]
    public void PauseResumeRestartAndHome()
    {
        // Pause freezes time, Resume restores it, Restart reloads level 1 at its instructions and
        // Home returns to the menu, each with timeScale back to 1.
        var shows = Shows(Reach(1), "click InsPnl", "click Pause", "show", "click Resume", "show", "click Pause", "click Restart", "wait 0.1", "show", "click InsPnl", "click Pause", "click Home", "wait 0.1", "show");
        Assert.Contains("timeScale 0.0001", shows[0]);
        Assert.Contains("\nPaused\n  Resume\n  Home\n  Restart\n", shows[0]);
        Assert.DoesNotContain("HUD", shows[0]);
        Assert.Contains("timeScale 1,", shows[1]);
        Assert.Contains("\nHUD\n", shows[1]);
        Assert.DoesNotContain("Paused", shows[1]);
        Assert.StartsWith("Levels, timeScale 1,", shows[2]);
        Assert.Contains("Instructionpanels\n  Instructions1\n", shows[2]);
        Assert.DoesNotContain("Paused", shows[2]);
        Assert.StartsWith("MainMenu, timeScale 1,", shows[3]);
        Assert.Contains("Canvas\n  MainMenu\n", shows[3]);
    }

    [Fact]
    public void SoundMutedInTheMenuStaysMutedInTheLevel() =>
        Assert.Contains("AudioListener.pause True", Shows(new[] { "click Sound_On" }.Concat(Reach(1)), "show")[0]);

    [Fact]
    public void ReplayingAnEarlierLevelKeepsLaterLevelsOpen()
    {
        // Having reached level 4, winning level 1 again leaves Level4 open and Level5 still
        // locked.
        var show = Shows(Reach(3), "hit Finish", "click Next", "wait 0.1", "click Level1", "wait 4.1", "hit Finish", "click Next", "wait 0.1", "show")[0];
        Assert.Contains("      Level4\n", show);
        Assert.Contains("      Level5 locked\n", show);
    }

    [Fact]
    public void FailAndCompleteAdsShowOnceARun()
    {
        // Two failures and a win in one run: one failed ad and no complete ad.
        var output = Play(Reach(1).Concat(new[] { "hit Ground", "click Restart", "wait 0.1", "hit Ground", "click Restart", "wait 0.1", "hit Finish" }).ToArray());
        Assert.Single(Regex.Matches(output, "Ads: level failed ad"));
        Assert.DoesNotContain("Ads: level complete ad", output);
    }
}
