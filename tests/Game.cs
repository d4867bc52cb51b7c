// Starts the game's scene through the example host, in a data folder of its own, and plays it on.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
    // A first start: a new, empty data folder.
    public static Host Start()
    {
        return Start(Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N")));
    }

    public static Host Start(string data)
    {
        Environment.SetEnvironmentVariable("GAME_DATA", data);
        return new Host();
    }

    // A new data folder whose PlayerPrefs mark the first-run tutorials as seen, plus the given lines.
    public static string Data(params string[] prefs)
    {
        string data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(data);
        File.WriteAllLines(Path.Combine(data, "PlayerPrefs.txt"), new[] { "stateTutoMusicSelectShowing\t1" }
            .Concat(Enumerable.Range(0, 6).Select(i => "numTutoShowing" + i + "\t1")).Concat(prefs));
        return data;
    }

    // Plays on, step seconds at a time, until done() holds.
    public static void Until(Host host, Func<bool> done, float seconds, float step = 0.5f)
    {
        for (float t = 0; !done(); t += step)
        {
            Assert.True(t < seconds, "still waiting after " + seconds + " s:\n" + host.Screen());
            host.Wait(step);
        }
    }

    // Puts an asteroid that has become solid in the ship's way.
    public static void PutAsteroidOnShip()
    {
        GameObject rock = GameObject.FindGameObjectsWithTag("Asteroid").FirstOrDefault(r => r.GetComponent<BoxCollider>().enabled);
        if (rock != null) rock.transform.position = GameObject.Find("Colllider").transform.position;
    }
}
