/*
 * Drives the game's menus with scripted commands passed to Play or Shows, then checks the printed
 * scene trees and side-effect lines such as OpenURL, AudioListener.pause and Application.Quit.
 * Each "show" command prints a section that starts with "== scene ", so the tests index sections
 * to tie each assertion to the show that produced it. Earn builds a command run that wins level 1
 * repeatedly to raise the balance, and the purchase test puts it before showroom steps. Showroom
 * checks the car index, price label and buttons of one printed showroom.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static Host;

public class MenuTests
{
    [Fact]
    public void ExitAndEscapeOpenTheConfirmationNoReturnsYesQuits()
    {
        var output = Play("click Exit", "show", "click No", "show", "key escape", "show", "click Yes", "show");
        // Splitting on the scene header leaves any text before the first show at index 0, so [1..]
        // drops it and shows[i] lines up with the i-th show command.
        var shows = output.Split("== scene ")[1..];
        Assert.Contains("Canvas\n  ExitConfirm\n    Yes\n    No\n", shows[0]);
        Assert.Contains("Canvas\n  MainMenu\n", shows[1]);
        Assert.DoesNotContain("ExitConfirm", shows[1]);
        Assert.Contains("Canvas\n  ExitConfirm\n", shows[2]);
        Assert.EndsWith("Application.Quit\n", output);
    }

    [Fact]
    public void EscapeOutsideTheMainMenuDoesNothing()
    {
        var show = Shows("click Play", "key escape", "show")[0];
        Assert.Contains("Canvas\n  Showroom\n", show);
        Assert.DoesNotContain("ExitConfirm", show);
    }

    [Fact]
    public void SoundButtonsMuteAndUnmuteAndSwapTheirIcons()
    {
        var shows = Shows("click Sound_On", "wait 0.1", "show", "click Sound_Off", "wait 0.1", "show");
        Assert.Contains("AudioListener.pause True", shows[0]);
        Assert.Contains("    Sound_Off\n", shows[0]);
        Assert.DoesNotContain("Sound_On", shows[0]);
        Assert.Contains("AudioListener.pause False", shows[1]);
        Assert.Contains("    Sound_On\n", shows[1]);
        Assert.DoesNotContain("Sound_Off", shows[1]);
    }

    [Fact]
    public void LinksOpenTheirOwnAddresses()
    {
        var opened = Play("click Rate", "click Link1", "click Link2", "click Gif1", "click Gif2").Split('\n').Where(l => l.StartsWith("OpenURL"));
        Assert.Equal(new[] { "one", "two", "three", "four", "five" }.Select(n => "OpenURL https://play.google.com/store/apps/details?id=com.example.game" + n), opened);
    }

    [Fact]
    public void NetworkOkClosesItsPanelAndTheMenuStays()
    {
        var show = Shows("click NetworkOk", "show")[0];
        Assert.Contains("Canvas\n  MainMenu\n    Play\n", show);
        Assert.DoesNotContain("networkerror", show);
    }

    [Fact]
    public void RewardedVideoAsksTheAdService() => Assert.Contains("Ads: rewarded video", Play("click RewardedVideo"));

    static void Showroom(string show, int car, string price, params string[] buttons)
    {
        // Single throws unless exactly one ShowroomCar followed by a digit appears, so the
        // showroom must display one car at a time, and its digit must equal car.
        Assert.Equal("ShowroomCar" + car, Regex.Matches(show, @"ShowroomCar\d").Single().Value);
        Assert.Contains($"    Price \"{price}\"\n", show);
        // Each of these three buttons must be present exactly when it is listed in buttons, so a
        // button that is missing or extra fails.
        foreach (var b in new[] { "buybtn", "Playbtn", "lockbtn" })
            Assert.Equal(buttons.Contains(b), show.Contains($"    {b}\n"));
    }

    [Fact]
    public void ShowroomWrapsBothWaysShowingOneCarAndItsState()
    {
        // Starting at car 0, three NextCar clicks reach car 3 and a fourth wraps to 0. PreviousCar
        // from 0 wraps back to 3.
        var shows = Shows("click Play", "show", "click NextCar", "show", "click NextCar", "click NextCar", "show", "click NextCar", "show", "click PreviousCar", "show");
        Showroom(shows[0], 0, "Free", "Playbtn");
        Showroom(shows[1], 1, "4500", "buybtn", "lockbtn");
        Showroom(shows[2], 3, "8500", "buybtn", "lockbtn");
        Showroom(shows[3], 0, "Free", "Playbtn");
        Showroom(shows[4], 3, "8500", "buybtn", "lockbtn");
    }

    // Finishes level 1 that many times, each worth 1000, and comes back to the main menu.
    public static string[] Earn(int times)
    {
        // Play and then Playbtn opens level select through the showroom's free car 0, and the 4
        // second wait comes before the first finish.
        var commands = new List<string> { "click Play", "click Playbtn", "click Level1", "wait 4" };
        for (int i = 1; i <= times; i++)
            commands.AddRange(new[] { "wait 0.1", "hit Finish", i < times ? "click Restart" : "click Home" });
        commands.Add("wait 0.1");
        return commands.ToArray();
    }

    [Fact]
    public void BuyingCarOneNeedsMoreThanItsPrice()
    {
        // Five wins give 5000. Buying car 1 at 4500 leaves 500 and swaps its buttons to Playbtn.
        // Stepping away and back shows that the purchase persists.
        var shows = Shows(Earn(5).Concat(new[] { "click Play", "click NextCar", "show", "click buybtn", "show", "click PreviousCar", "click NextCar", "show" }).ToArray());
        Assert.Contains("Balance \"5000\"", shows[0]);
        Showroom(shows[1], 1, "4500", "Playbtn");
        Assert.Contains("Balance \"500\"", shows[1]);
        Showroom(shows[2], 1, "4500", "Playbtn");

        // 7000 buys car 2 and leaves 500; four more wins make exactly 4500.
        var exact = Shows(Earn(7).Concat(new[] { "click Play", "click NextCar", "click NextCar", "click buybtn", "click BackFromCars" })
            .Concat(Earn(4)).Concat(new[] { "click Play", "click NextCar", "click buybtn", "show" }).ToArray())[0];
        // With a balance of exactly 4500, buybtn leaves car 1 locked and the balance unchanged, so
        // the balance must be above the price.
        Showroom(exact, 1, "4500", "buybtn", "lockbtn");
        Assert.Contains("Balance \"4500\"", exact);
    }

    [Fact]
    public void PanelsLeadBetweenMenuShowroomAndLevelSelect()
    {
        // Back in level select returns to the main menu, while backfromlevel returns to the
        // showroom.
        var shows = Shows("click Play", "click Playbtn", "show", "click Back", "show", "click Play", "click Playbtn", "click backfromlevel", "show", "click BackFromCars", "show");
        Assert.Contains("Canvas\n  LevelSelect\n", shows[0]);
        Assert.DoesNotContain("  Showroom\n", shows[0]);
        Assert.Contains("Canvas\n  MainMenu\n", shows[1]);
        Assert.DoesNotContain("LevelSelect", shows[1]);
        Assert.Contains("Canvas\n  Showroom\n", shows[2]);
        Assert.DoesNotContain("LevelSelect", shows[2]);
        Assert.Contains("Canvas\n  MainMenu\n", shows[3]);
        Assert.DoesNotContain("  Showroom\n", shows[3]);
    }

    [Fact]
    public void OnlyOpenLevelsCanBeChosen()
    {
        // Level2 starts locked, so clicking it only prints a message. Level1 closes level select
        // and shows the loading panel.
        var output = Play("click Play", "click Playbtn", "show", "click Level2", "click Level1", "show");
        var shows = output.Split("== scene ")[1..];
        Assert.Contains("      Level1\n", shows[0]);
        for (int n = 2; n <= 10; n++)
            Assert.Contains($"      Level{n} locked\n", shows[0]);
        Assert.Contains("Level2 is locked", output);
        Assert.DoesNotContain("LevelSelect", shows[1]);
        Assert.Contains("\nLoading_Panel\n", shows[1]);
    }
}
