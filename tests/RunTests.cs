// A run from ButtonPlay: the asteroids of a level, the destroyer pick-up, steering, the end screen and its lives.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests that change static game state (the shield timer, the pro flag, Input.acceleration) put it
/// back in finally. That state outlives each Host, and the test classes run one at a time in one
/// process.
/// </summary>
public class RunTests
{
    static Host Play()
    {
        Host host = Game.Start(Game.Data());
        host.Command("click ButtonPlay");
        return host;
    }

    /// <summary>
    /// These look objects up on each read, since a continue or restart can replace them: after
    /// ButtonContinue the old asteroid container compares equal to null.
    /// </summary>
    static InstanciateAsteroid Spawner => GameObject.FindWithTag("Instantiate").GetComponent<InstanciateAsteroid>();
    static Asteroid[] Asteroids => Spawner.GetContainAsteroid().GetComponentsInChildren<Asteroid>();
    static Transform Ship => GameObject.FindWithTag("Player").transform;
    static bool Shows(Host host, string text) => host.Screen().Contains(text);
    static int Lives => GameObject.FindWithTag("Health").GetComponent<LifeAfterDeath>().GetCurrentLife();

    // Plays until an asteroid hits the ship, then through the count-up; a top-ten score asks for a name first.
    static void PlayUntilHit(Host host, string name)
    {
        // The first asteroid that has become solid is put in the ship's way.
        Game.Until(host, () => { Game.PutAsteroidOnShip(); return Shows(host, "state: end"); }, 60);
        // After the end, this waits up to 10 s for either the name keyboard or ButtonRestart. The
        // keyboard shows only for a top-ten score, and ButtonRestart must not show alongside it.
        Game.Until(host, () => GameObject.Find("KeyValidate") != null || GameObject.Find("ButtonRestart") != null, 10);
        if (GameObject.Find("KeyValidate") == null) return;
        Assert.Null(GameObject.Find("ButtonRestart"));
        // Each character is one key, so "AB" clicks KeyA then KeyB; an empty name goes straight to
        // KeyValidate.
        foreach (char c in name) host.Command("click Key" + c);
        host.Command("click KeyValidate");
    }

    /// <summary>
    /// EngineLoop.AllObjects also holds inactive objects, so only those active in the hierarchy
    /// count as power-ups in play.
    /// </summary>
    static GameObject[] PowerUps => EngineLoop.AllObjects.Where(g => g.activeInHierarchy
        && (g.tag == "AsteroidSlower" || g.tag == "AsteroidShield" || g.tag == "AsteroidDestroyer")).ToArray();

    [Fact]
    public void ALevelSpawnsAsteroidsThatPassAndGoAndTheNextLevelWaitsForTheLast()
    {
        // With the timer at float.MaxValue, the shield set below stays up. finally sets the timer
        // to 8 and clears setTimeAsteroidShield so later tests don't start with them.
        TimeGestion.timeForShield = float.MaxValue;
        try
        {
            Host host = Play();
            ShieldGestion.SetShield(); // the ship holds a shield all along, so no hit ends the run
            host.Wait(6);
            Assert.Contains("level: 1", host.Screen());
            Asteroid[] first = Asteroids;
            Assert.NotEmpty(first);
            Assert.Equal(Spawner.transform, Spawner.GetContainAsteroid().transform.parent);
            // Asteroids spawn between z 3000 and 5000, and after one second each must have moved
            // more than 300 toward the ship.
            Assert.All(first, a => Assert.InRange(a.transform.position.z, 3000f, 5000f));
            float[] z = first.Select(a => a.transform.position.z).ToArray();
            host.Wait(1);
            for (int i = 0; i < first.Length; i++) Assert.True(first[i].transform.position.z < z[i] - 300);

            // An asteroid passing just below the ship shakes it on the down layer (2).
            Animator shake = GameObject.Find("TurbulanceScript").GetComponent<Animator>();
            // Destroyed objects compare equal to null, so this takes the first one still alive.
            Asteroid below = first.First(a => a != null);
            below.transform.position = GameObject.Find("colliderD").transform.position + new Vector3(0, -1, 0);
            host.Wait(0.1f);
            Assert.True(shake.GetLayerWeight(2) > 0);

            // Past the ship the Destroyer removes them; power-ups come along every 5-10 s.
            var powerUps = new System.Collections.Generic.HashSet<GameObject>();
            Game.Until(host, () => { powerUps.UnionWith(PowerUps); return first.All(a => a == null); }, 15);
            Assert.Contains("state: game", host.Screen());

            // After its 25 s the level spawns no more; LEVEL 2 starts only once none is left.
            Game.Until(host, () => { powerUps.UnionWith(PowerUps); return Asteroids.All(a => a.transform.position.z < 4000); }, 30);
            // Some asteroids are still in flight after spawning has stopped, so the waits below
            // check that LEVEL 2 holds off until none is left.
            Assert.True(Spawner.CheickPresentASteroid() > 0);
            Assert.True(powerUps.Count >= 2, powerUps.Count + " power-ups");
            Game.Until(host, () => Spawner.CheickPresentASteroid() == 0, 10);
            Assert.Contains("level: 1", host.Screen());
            Game.Until(host, () => Shows(host, "LEVEL 2"), 10);
        }
        finally
        {
            TimeGestion.setTimeAsteroidShield = false;
            TimeGestion.timeForShield = 8;
        }
    }

    [Fact]
    public void ADestroyerPickUpClearsTheAsteroidsOnScreen()
    {
        Host host = Play();
        host.Wait(6);
        Asteroid[] onScreen = Asteroids;
        Assert.NotEmpty(onScreen);
        Spawner.InstanceAsteroidDestroyer();
        GameObject destroyer = PowerUps.Where(g => g.tag == "AsteroidDestroyer").OrderBy(g => g.transform.position.z).Last();
        Assert.Equal(40f, destroyer.transform.lossyScale.x, 3); // its template's size inside the 130-scaled container
        destroyer.transform.position = GameObject.Find("Colllider").transform.position; // it reaches the ship
        host.Wait(1);
        Assert.True(destroyer == null);
        Assert.All(onScreen, a => Assert.True(a == null));
        Assert.Contains("state: game", host.Screen());
    }

    [Fact]
    public void TheShipSteersByTiltOnlySidewaysInAVerticalLevel()
    {
        // Input.acceleration is static, so finally sets it back to zero whatever the outcome.
        try
        {
            Host host = Play();
            host.Wait(3);
            // A tilt with y 0.5 must still leave the ship at height 0; only x moves, by more than
            // 4 units in one second.
            host.Command("tilt 0.5 0.5 0");
            host.Wait(1);
            float x = Ship.position.x;
            Assert.True(x > 4, "x " + x);
            Assert.Equal(0f, Ship.position.y);
            host.Command("tilt -1 0 0");
            host.Wait(1);
            Assert.True(Ship.position.x < x - 8, "x " + Ship.position.x);
        }
        finally { Input.acceleration = Vector3.zero; }
    }

    [Fact]
    public void InScreenModeTheShipFollowsThePadNotTheTilt()
    {
        Host host = Game.Start(Game.Data());
        host.Command("click ButtonOption");
        host.Wait(1);
        host.Command("click ButtonModeGamePlay");
        host.Wait(1);
        Assert.Contains("CONTROL     SCREEN", host.Screen());
        host.Command("click ButtonBack");
        host.Wait(1);
        host.Command("click ButtonPlay");
        host.Wait(3);
        // Acceleration is reset right after this one-second tilt; the ship must not have moved,
        // because screen mode ignores the tilt.
        host.Command("tilt 1 0 0");
        host.Wait(1);
        Input.acceleration = Vector3.zero;
        Assert.Equal(0f, Ship.position.x);
        host.Command("hold 700 400 1"); // right of the centre (800 x 480 screen)
        float x = Ship.position.x;
        Assert.True(x > 4, "x " + x);
        Assert.Equal(0f, Ship.position.y);
        host.Command("hold 100 240 1");
        Assert.True(Ship.position.x < x - 4, "x " + Ship.position.x);
    }

    [Fact]
    public void AHitEndsTheRunAndSavesTheScoreInTheTopTen_WithoutLivesContinueDoesNothing()
    {
        Host host = Play();
        // A short tilt first moves the ship off x 0, so the check at the end that it is back at
        // its start shows that going to the menu reset it.
        host.Command("tilt 0.2 0 0");
        host.Wait(4);
        Input.acceleration = Vector3.zero;
        Assert.NotEqual(0f, Ship.position.x);
        PlayUntilHit(host, "AB");
        string screen = host.Screen();
        // The data folder starts with an empty top ten, so this run's score takes slot 0.
        int saved = PlayerPrefs.GetInt("scoresMulti0");
        Assert.Contains("ScoreFinal: " + saved, screen);
        Assert.True(saved > 0);
        Assert.Equal((int)GameObject.FindWithTag("Score").GetComponent<Score>().scoreCurrent, saved); // the run's own score, not the count-up's
        Assert.Equal("AB", PlayerPrefs.GetString("namesMulti0"));
        Assert.Contains("ButtonRestart: ", screen);
        Assert.Contains("lives: 0", screen);
        host.Command("click ButtonContinue");
        host.Wait(2);
        Assert.Contains("state: end", host.Screen());
        host.Command("click ButtonMenu");
        host.Wait(2);
        Assert.Contains("state: menu", host.Screen());
        Assert.Contains("ButtonPlay: ", host.Screen());
        Assert.Equal(Vector3.zero, Ship.position); // the ship is back at its start
    }

    [Fact]
    public void TheProVersionContinuesWithALifeAndRestartRefillsThem()
    {
        PurchaseEric.statePurchaseVesionProBool = true;
        try
        {
            Host host = Play();
            Game.Until(host, () => Shows(host, "state: game"), 5);
            Assert.Equal(12, Lives);
            PlayUntilHit(host, "");
            Score score = GameObject.FindWithTag("Score").GetComponent<Score>();
            float before = score.scoreCurrent;
            // The container is kept from before the continue, to check afterwards that the
            // asteroids of the hit went with it.
            GameObject hitContainer = Spawner.GetContainAsteroid();
            host.Command("click ButtonContinue");
            Game.Until(host, () => Shows(host, "state: game"), 5);
            Assert.Equal(11, Lives);
            Assert.True(hitContainer == null); // the asteroids of the hit are gone
            Assert.True(score.scoreCurrent >= before && before > 0); // the run keeps its score
            PlayUntilHit(host, "");
            host.Command("click ButtonRestart");
            Game.Until(host, () => Shows(host, "state: game"), 5);
            Firebase.Analytics.Parameter[] sent;
            // Read under the list's lock. The last Button_restart event carries Level and
            // continue_life, the lives at the restart: 11 after one continue.
            lock (Firebase.Analytics.FirebaseAnalytics.events) sent = Firebase.Analytics.FirebaseAnalytics.events.Last(e => e.Key == "Button_restart").Value;
            Assert.Equal(new[] { "Level", "continue_life" }, sent.Select(p => p.Name));
            Assert.Equal(11L, sent[1].Value);
            // Restart refills the lives to 12 and starts the score again from 0.
            Assert.Equal(12, Lives);
            Assert.Contains("score: 0", host.Screen());
            Game.Until(host, () => Shows(host, "level: 1"), 5);
        }
        finally
        {
            PurchaseEric.statePurchaseVesionProBool = false;
        }
    }
}
