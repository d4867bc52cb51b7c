// The menu's screens (name keyboard, rate dialog, about, VR switch) and button presses through the engine's raycast.
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Menu screens driven by clicks and gazes on a Host. Each test starts on a data folder of its own
/// from Game.Data(), and the static values it changes are put back in finally.
/// </summary>
public class ScreenTests
{
    /// <summary>
    /// Looked up on each call, since a new Host builds a new Menu object.
    /// </summary>
    static Menu CurrentMenu() { return GameObject.FindGameObjectWithTag("Menu").GetComponent<Menu>(); }

    // Plays without steering; an asteroid that has become solid is put in the ship's way, so the run ends soon.
    static string PlayUntilEnd(Host host)
    {
        // At most 180 rounds of 0.5 s, so 90 s of game time, each moving a solid asteroid onto the
        // ship; the loop stops as soon as the menu state is end.
        for (int i = 0; i < 180 && CurrentMenu()._stateGame != Menu.StateGame.end; i++)
        {
            Game.PutAsteroidOnShip();
            host.Wait(0.5f);
        }
        Assert.Equal(Menu.StateGame.end, CurrentMenu()._stateGame);
        host.Wait(1);
        return host.Screen();
    }

    [Fact]
    public void TopTenNameTypedOnTheKeyboardIsShownInTheScoreTableAfterANewStart()
    {
        // A new data folder has an empty top ten, so the first run's score qualifies and the name
        // keyboard shows.
        string data = Game.Data();
        Host host = Game.Start(data);
        host.Command("click ButtonPlay");
        Assert.Contains("KeyValidate: KeyValidate", PlayUntilEnd(host));
        Assert.DoesNotContain("ButtonRestart", host.Screen());
        // Worked example: B, O and X give BOX, Delete removes the X, and B follows, so the name
        // reads BOB; each key press must reach its handler and reply empty.
        foreach (string key in new[] { "KeyB", "KeyO", "KeyX", "KeyDelete", "KeyB" })
            Assert.Equal("", host.Command("click " + key));
        Assert.Contains("NameText: BOB", host.Screen());
        host.Command("click KeyValidate");
        string end = host.Screen();
        Assert.DoesNotContain("KeyValidate", end);
        Assert.Contains("ButtonRestart: ButtonRestart", end);

        host = Game.Start(data);
        host.Command("click ButtonScore");
        host.Wait(1);
        // The new Host on the same folder reads the saved table back: the name, eight literal
        // dots, then a score starting with a digit from 1 to 9.
        Assert.Matches("BestScore0: BOB\\.{8}[1-9]", host.Screen());
    }

    [Fact]
    public void RateDialogShowsAtTheEndOfTheThirdGameWithoutLivesUntilAPressClosesIt()
    {
        string[] fullTopTen = new string[10];
        // Ten scores of 100000 fill the top ten, so these runs don't reach it and no name keyboard
        // shows.
        for (int i = 0; i < 10; i++) fullTopTen[i] = "scoresMulti" + i + "\t100000";
        Host host = Game.Start(Game.Data(fullTopTen));
        host.Command("click ButtonPlay");
        // Asked at the end of the third game; the press on ButtonRestart closes it, and the fourth game doesn't ask again.
        for (int game = 1; game <= 4; game++)
        {
            string end = PlayUntilEnd(host);
            Assert.Contains("lives: 0", end);
            Assert.DoesNotContain("KeyValidate", end);
            // Only the third game's end shows the rate dialog. The fourth game's end lacks it,
            // which shows the press on ButtonRestart closed it.
            if (game == 3) Assert.Contains("RateText: Please help us by noting this game", end);
            else Assert.DoesNotContain("RateText", end);
            host.Command("click ButtonRestart");
            host.Wait(2);
            Assert.DoesNotContain("RateText", host.Screen());
            Assert.Contains("state: game", host.Screen());
        }
    }

    [Fact]
    public void AboutShowsItsFourSectionsAndRefillsTheSongListEachTimeItOpens()
    {
        Host host = Game.Start(Game.Data());
        host.Command("click ButtonAbout");
        host.Wait(1);
        string screen = host.Screen();
        Assert.Contains("state: about", screen);
        Assert.Contains("Aboutcredit: GAME DEVELOPED BY", screen);
        Assert.Contains("Aboutobjectives: Your goal is to get as far as possible", screen);
        Assert.Contains("AboutversionPro:  ★ no pub", screen);
        Assert.Contains("AboutmusicBy: Song0 - Artist0 / Song1 - Artist1 / Song2 - Artist2 / Daily song 1 - Evvania", screen);

        // the online song list changed since (as the music server's update does)
        host.Command("click ButtonBack");
        host.Wait(1);
        // The name is changed on the running object, so About must rebuild its text from the list
        // when it reopens, not reuse what it showed first.
        GameObject.Find("DownloadMusic").GetComponent<DowloadLocalMusic>().musicName[0] = "New song";
        host.Command("click ButtonAbout");
        host.Wait(1);
        Assert.Contains("AboutmusicBy: New song - Artist0 / Song1", host.Screen());
    }

    [Fact]
    public void VRModeButtonLoadsTheVRSceneWhoseListScrollsByTheHeadAndTheGazeOnExitLoadsTheNormalOne()
    {
        Host host = Game.Start(Game.Data());
        host.Command("click ButtonVRMode");
        host.Wait(1);
        Assert.True(CurrentMenu().VRmode);
        Assert.Contains("ButtonVRModeExit: ButtonVRModeExit", host.Screen());

        // The music list opens, and looking down scrolls it.
        TextWriter stderr = Console.Error;
        StringWriter log = new StringWriter();
        // stderr is captured only around the VR list steps, so exception text written during them
        // fails the test after the stream is restored.
        Console.SetError(log);
        try
        {
            Assert.Equal("", host.Command("gaze ButtonMp3"));
            host.Wait(3);
            Assert.Contains("state: mp3", host.Screen());
            PluginAndroidEric.accel = new Vector3(0, 0, 50); // the head pitched 50° down (multiple 1)
            host.Wait(2);
            // A thumb below 1 shows that the head pitch alone scrolled the list, with no drag.
            Assert.True(GameObject.Find("scrollbar").transform.localPosition.y < 1);
        }
        finally { Console.SetError(stderr); PluginAndroidEric.accel = Vector3.zero; }
        Assert.DoesNotContain("Exception", log.ToString());
        host.Wait(1);
        Assert.Equal("", host.Command("gaze ButtonBack"));
        host.Wait(3);
        Assert.Contains("state: menu", host.Screen());

        Assert.Equal("", host.Command("gaze ButtonVRModeExit"));
        host.Wait(3);
        Assert.False(CurrentMenu().VRmode);
        Assert.Contains("ButtonVRMode: ButtonVRMode", host.Screen());
    }

    [Fact]
    public void MenuButtonsReachTheirHandlersThroughTheRaycast()
    {
        Host host = Game.Start(Game.Data());
        try
        {
            host.Command("click ButtonOption");
            host.Wait(1);
            Assert.Contains("state: option", host.Screen());
            host.Command("click ButtonBack");
            host.Wait(1);
            Assert.Contains("state: menu", host.Screen());

            host.Command("click ButtonFB");
            // Application.openedUrls is a static list, so finally clears it for later tests.
            Assert.Contains("https://social.example/facebook-page", UnityEngine.Application.openedUrls);
        }
        finally { UnityEngine.Application.openedUrls.Clear(); }
    }
}
