// Purchase, leaderboards, the action log, ads and analytics, driven through the host as a player would.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Firebase.Analytics;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts its own host with Game.Start and reads the shared records
/// (FirebaseAnalytics.events, Social.reportedScores, Billing.Store.requests,
/// AndroidJavaObject.calls) as counts taken before and after an action, so entries left by earlier
/// tests do not change the outcome.
/// </summary>
public class ServiceTests
{
    /// <summary>
    /// Counts the logged analytics events with this name while holding the lock on the list itself,
    /// as the Config_option check below also does.
    /// </summary>
    static int Events(string name) { lock (FirebaseAnalytics.events) return FirebaseAnalytics.events.Count(e => e.Key == name); }

    /// <summary>
    /// long.MinValue marks a board never reported, so Math.Max(before, x) in the checks yields x
    /// when nothing was reported earlier.
    /// </summary>
    static long Reported(string board) { return Social.reportedScores.TryGetValue(board, out long v) ? v : long.MinValue; }

    /// <summary>
    /// The object is looked up by tag on every call, so it comes from the host started most
    /// recently.
    /// </summary>
    static Menu Menu() { return GameObject.FindWithTag("Menu").GetComponent<Menu>(); }

    static MelnoVia Log() { return GameObject.FindWithTag("MelnoVia").GetComponent<MelnoVia>(); }

    // Spawned asteroids whose collider is already on.
    static Asteroid[] Solid()
    {
        // An asteroid whose _collider BoxCollider is still off is skipped, so only asteroids able
        // to collide are moved onto the ship.
        return GameObject.FindWithTag("Instantiate").GetComponent<InstanciateAsteroid>().GetContainAsteroid()
            .GetComponentsInChildren<Asteroid>().Where(a => a._collider.GetComponent<BoxCollider>().enabled).ToArray();
    }

    // No steering until an asteroid hits the ship (after 10 s one is moved onto it); then the final score counts up.
    static void PlayUntilHit(Host host)
    {
        // The loop runs at most 80 half-second steps, which is 40 s of game time, and stops as
        // soon as the menu reaches the end state.
        for (int i = 0; i < 80 && Menu()._stateGame != global::Menu.StateGame.end; i++)
        {
            // Steps 20 to 79 each place an asteroid on the ship again, which gives up to 60
            // placements.
            if (i >= 20) Game.PutAsteroidOnShip();
            host.Wait(0.5f);
        }
        Assert.Equal(global::Menu.StateGame.end, Menu()._stateGame);
        host.Wait(3);
    }

    // Menu's fades start an upload of the action log in another thread.
    static void WaitUpload()
    {
        // Polls up to 100 times at 100 ms, about 10 s of real time, using Thread.Sleep rather than
        // host.Wait.
        for (int i = 0; i < 100 && Log().isUploading; i++) Thread.Sleep(100);
        Assert.False(Log().isUploading);
    }

    // What a Social UI prints on stdout while the command runs.
    static string Printed(Host host, string command)
    {
        // Console.Out is swapped for a StringWriter, and the finally puts the previous writer back
        // even when the assertion inside fails.
        TextWriter was = Console.Out;
        StringWriter text = new StringWriter();
        Console.SetOut(text);
        // The command's own reply must be empty, so the listing is read only from stdout.
        try { Assert.Equal("", host.Command(command)); host.Wait(1); }
        finally { Console.SetOut(was); }
        return text.ToString();
    }

    [Fact]
    public void ProButtonAsksTheStoreAndStaysUnpaid()
    {
        Host host = Game.Start(Game.Data());
        // The baselines are taken after start, so requests and events sent during startup are not
        // counted.
        int asked = Billing.Store.requests.Count, pressed = Events("Button_version_pro");
        host.Command("click ButtonVersionPro");
        host.Wait(1);
        Assert.Equal(asked + 1, Billing.Store.requests.Count);
        Assert.Equal(PurchaseEric.productVersionPro, Billing.Store.requests.Last());
        Assert.Equal(pressed + 1, Events("Button_version_pro"));
        // Asking the store does not mark the pro version as bought, and the button stays on
        // screen.
        Assert.False(PurchaseEric.statePurchaseVesionProBool);
        Assert.Contains("ButtonVersionPro: ButtonVersionPro", host.Screen());
    }

    [Fact]
    public void ProVersionHidesItsButtonGivesTwelveContinuesAndShowsNoAd()
    {
        // The static flag is set before Game.Start so the menu is built as pro, and the finally
        // resets it for the other tests.
        PurchaseEric.statePurchaseVesionProBool = true;
        try
        {
            Host host = Game.Start(Game.Data());
            Assert.DoesNotContain("ButtonVersionPro", host.Screen());
            host.Command("click ButtonPlay");
            host.Wait(2);
            Assert.Contains("lives: 12", host.Screen());
            int ads = Events("Ad_displayed");
            PlayUntilHit(host);
            // A pro run sends no Ad_displayed event and writes no DisplayRequestPub line to the
            // action log.
            Assert.Equal(ads, Events("Ad_displayed"));
            Assert.DoesNotContain(Log().dataUser, line => line.EndsWith(";DisplayRequestPub"));
        }
        finally { PurchaseEric.statePurchaseVesionProBool = false; }
    }

    // A free run: a shield pick-up, four asteroids through the shielded ship, then the hit that ends it.
    [Fact]
    public void FreeRunComboGameOverReportsAdAndServicesShowTheReports()
    {
        Host host = Game.Start(Game.Data());
        host.Command("click ButtonPlay");
        host.Wait(3);
        // The brightness before the pick-up is the baseline for the flash check.
        CameraFilterPack_Color_BrightContrastSaturation filter = Camera.main.GetComponent<CameraFilterPack_Color_BrightContrastSaturation>();
        float rest = filter.Brightness;
        // The spawner the game calls for its power-ups; the pick-up is moved onto the ship.
        InstanciateAsteroid spawner = GameObject.FindWithTag("Instantiate").GetComponent<InstanciateAsteroid>();
        spawner.InstanceAsteroidSheild();
        Transform ship = GameObject.Find("Colllider").transform;
        GameObject.Find("AsteroidShield(Clone)").transform.position = ship.position;
        // With a resting brightness of 1, the next check expects a value from 2.5 to 4.
        host.Frames(2);
        // The collision flash (7) is averaged with the sky's brightness and reaches Camera.main's filter.
        Assert.InRange(filter.Brightness, rest + 1.5f, (rest + 7f) / 2f);

        // Waits up to 40 quarter-seconds, 10 s in all, for four solid asteroids.
        for (int i = 0; i < 40 && Solid().Length < 4; i++) host.Wait(0.25f);
        // Each asteroid gets two frames before the next one is moved, so the collisions arrive one
        // after another and not in a single frame.
        foreach (Asteroid a in Solid().Take(4)) { a.transform.position = ship.position; host.Frames(2); }
        Assert.Contains("SuperCombo(Clone): SUPER COMBO !", host.Screen());
        Assert.Equal(100.0, Social.reportedProgress["ACHIEVEMENT_ID_SUPER_COMBO"]);

        // The boards' values are read before the ending run, and a board never reported reads as
        // long.MinValue.
        long best = Reported(LeaderboardManager.leaderboard_best_socres), combos = Reported("LEADERBOARD_MAX_COMBOS_ID"), level = Reported("LEADERBOARD_BEST_LEVEL_ID");
        int ads = Events("Ad_displayed"), javaCalls = AndroidJavaObject.calls.Count;
        PlayUntilHit(host);
        Score score = GameObject.FindWithTag("Score").GetComponent<Score>();
        // Asteroids passing near the still shielded ship may add to the combo.
        Assert.True(score.maxCombos >= 4);
        // A board keeps the higher of its earlier value and the new one: an earlier best of 500
        // and a final score of 300 still reads 500, and a level board never reported reads 1.
        Assert.Equal(Math.Max(best, score.scoreFinalInt), Social.reportedScores[LeaderboardManager.leaderboard_best_socres]);
        Assert.Equal(Math.Max(combos, score.maxCombos), Social.reportedScores["LEADERBOARD_MAX_COMBOS_ID"]);
        Assert.Equal(Math.Max(level, 1), Social.reportedScores["LEADERBOARD_BEST_LEVEL_ID"]);
        // Off mobile the ad itself is skipped (no Java call), the event and the action are still sent.
        Assert.Equal(ads + 1, Events("Ad_displayed"));
        Assert.Equal(javaCalls, AndroidJavaObject.calls.Count);

        // Validating and returning to the menu triggers the fade that starts the log upload.
        host.Command("click KeyValidate");
        host.Command("click ButtonMenu");
        host.Wait(2);
        WaitUpload();
        // The CSV name comes from the randomName preference, so a value of 42 gives user42.csv.
        string csv = File.ReadAllText(Path.Combine(Application.persistentDataPath, "user" + PlayerPrefs.GetInt("randomName") + ".csv"));
        // GameOver must be followed directly by DisplayRequestPub, each line with a numeric
        // prefix, and \r? accepts either line ending.
        Assert.Matches(@"\n\d+;GameOver\r?\n\d+;DisplayRequestPub\r?\n", csv);

        host.Command("click ButtonGoogleServices");
        host.Wait(1);
        Assert.DoesNotContain("COMBO", host.Screen()); // the run's texts are hidden
        string boards = Printed(host, "click ButtonLeaderboards"), achievements = Printed(host, "click ButtonAcheivement");
        // Every reported score must appear as its own line in the form "leaderboard <id> <value>".
        foreach (var s in Social.reportedScores) Assert.Contains("leaderboard " + s.Key + " " + s.Value + "\n", boards);
        Assert.Contains("achievement ACHIEVEMENT_ID_SUPER_COMBO 100\n", achievements);
    }

    // MelnoVia: one line per action, one column per load; Menu's fade rewrites the local CSV and uploads it under the date folder.
    [Fact]
    public void ActionsGoToTheUsersCsvAndToTheFtpServerOneColumnPerLoad()
    {
        // A unique temporary folder keeps files from earlier runs out of the check.
        string root = Path.Combine(Path.GetTempPath(), "ftp-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(root, "analytics_users"));
        // Binding to port 0 gets a free port from the OS, and the listener is stopped again so the
        // FTP server can take that port.
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        // pyftpdlib is started with -w to allow writes, -i to bind to loopback and -d to serve
        // root.
        Process server = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m pyftpdlib -p " + port + " -w -i 127.0.0.1 -d " + root)
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
        // Both pipes are read asynchronously and discarded, so the server never blocks on a full
        // pipe buffer.
        server.OutputDataReceived += (s, e) => { };
        server.ErrorDataReceived += (s, e) => { };
        server.BeginOutputReadLine();
        server.BeginErrorReadLine();
        try
        {
            // Tries to connect up to 100 times, 100 ms apart, until the server accepts.
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", port)) break; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            Environment.SetEnvironmentVariable("GAME_FTP", "ftp://127.0.0.1:" + port + "/analytics_users/");
            // Both starts reuse one data folder, so the second load adds a column to the same CSV:
            // "9;ButtonPlay" becomes "9;ButtonPlay;ButtonPlay".
            string data = Game.Data();
            foreach (string line in new[] { "\n9;ButtonPlay\n", "\n9;ButtonPlay;ButtonPlay\n" })
            {
                Host host = Game.Start(data);
                host.Command("click ButtonPlay");
                host.Wait(3);
                WaitUpload();
                string name = "user" + PlayerPrefs.GetInt("randomName") + ".csv";
                // The upload is looked up in a folder named after today's date in year_month_day
                // form.
                string uploaded = File.ReadAllText(Path.Combine(root, "analytics_users", DateTime.Now.ToString("yyyy_MM_dd"), name));
                Assert.Equal(File.ReadAllText(Path.Combine(data, name)), uploaded);
                // Carriage returns are removed so the expected line matches with either line
                // ending.
                Assert.Contains(line, uploaded.Replace("\r", ""));
            }
        }
        finally
        {
            // The environment variable is cleared and the server process is killed and reaped even
            // when an assertion failed.
            Environment.SetEnvironmentVariable("GAME_FTP", null);
            server.Kill();
            server.WaitForExit();
        }
    }

    [Fact]
    public void OptionsSetSensitivityAndFilterAndLeavingSendsConfigOptionWithItsEightParameters()
    {
        Host host = Game.Start(Game.Data());
        int sent = Events("Config_option");
        Option option = GameObject.FindWithTag("Option").GetComponent<Option>();
        // Indexed by option.sensibility; the cycle visits 1 to 5, so index 0 stays unused.
        float[] steer = new float[6];
        CameraFilterPack_Drawing_Toon toon = GameObject.Find("GameCamera").GetComponent<CameraFilterPack_Drawing_Toon>();
        // Sensitivity 3 steps through 4, 5, 1, 2 back to 3; the screen filter through Crosshatch, Manga and Toon to NOTHING.
        foreach (string button in new[] { "ButtonOption", "ButtonMusic", "ButtonSensibility", "ButtonSensibility", "ButtonSensibility",
            "ButtonSensibility", "ButtonSensibility", "ButtonScreenFilter", "ButtonScreenFilter", "ButtonScreenFilter", "ButtonScreenFilter", "ButtonBack" })
        {
            // Before each filter click, the toon effect is on exactly when the mode is 3.
            if (button == "ButtonScreenFilter") Assert.Equal(option.modeScreenFilter == 3, toon.enabled);
            host.Command("click " + button);
            host.Wait(1);
            // Records the player's steering after each click under the current level, so every
            // level from 1 to 5 ends up holding a value.
            steer[option.sensibility] = GameObject.FindWithTag("Player").GetComponent<Player>().sensibility;
        }
        Assert.False(toon.enabled);
        for (int level = 2; level <= 5; level++) Assert.True(steer[level] > steer[level - 1], "level " + level + " steers " + steer[level]);
        Assert.Equal(sent + 1, Events("Config_option"));
        Parameter[] p;
        // Last picks the Config_option event that was sent when leaving the options.
        lock (FirebaseAnalytics.events) p = FirebaseAnalytics.events.Last(e => e.Key == "Config_option").Value;
        Assert.Equal(new[] { "musicOn", "soundOn", "inverseY", "difficulty", "sensibility", "modeGamePlay", "spaeship", "screenFilter" }, p.Select(x => x.Name));
        // The values are longs: music is off after ButtonMusic, sensibility is back to 3, and
        // screenFilter is 0 after four steps.
        Assert.Equal(new object[] { 0L, 1L, 0L, 1L, 3L, 0L, 1L, 0L }, p.Select(x => x.Value));
    }
}
