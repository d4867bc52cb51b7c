// The music list (ButtonMp3): bundled songs, daily songs from the music server stand-in, the device's MP3s, scrolling.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests that need daily songs start Servers.MusicServer on Port and stop it in finally; without it
/// nothing listens there, which the no-internet test relies on.
/// </summary>
public class MusicListTests
{
    static readonly int Port = FreePort();
    const string Device = "C:\\Users\\demo\\Downloads";

    /// <summary>
    /// Static field initializers run before this body, so Port is already set here. Pointing
    /// http_proxy at it sends the game's requests for music-server.example links to the local
    /// server, through the WWW client that takes its proxy from that variable.
    /// </summary>
    static MusicListTests() { Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + Port); }

    /// <summary>
    /// Binding to port 0 lets the system pick a free loopback port; the listener stops at once to
    /// leave the port for MusicServer.
    /// </summary>
    static int FreePort()
    {
        System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        probe.Start();
        int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    // Silent MPEG-1 Layer III frames (128 kbit/s, 44.1 kHz, stereo): 1152 samples each.
    static byte[] Mp3(int frames)
    {
        // 144 × 128000 / 44100 ≈ 417.96, which gives 417-byte frames with no padding; only the
        // three header bytes of each frame are set. 300 frames give the 300 × 1152 = 345600
        // samples the tests check.
        byte[] data = new byte[417 * frames];
        for (int i = 0; i < frames; i++) { data[417 * i] = 0xFF; data[417 * i + 1] = 0xFB; data[417 * i + 2] = 0x90; }
        return data;
    }

    // The server's folder: the daily list and, if asked, daily song 1.
    static void Serve(bool withSong)
    {
        string folder = Path.Combine(Path.GetTempPath(), "music-server-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(folder, "daily"));
        File.WriteAllLines(Path.Combine(folder, "evvaniaServer.txt"),
            Enumerable.Range(0, 11).Select(i => "Title " + i + "|Band " + i + "|http://music-server.example/daily/" + i + ".mp3"));
        // With withSong false the folder holds the list but no song, which is the case the
        // list-refresh test needs.
        if (withSong) File.WriteAllBytes(Path.Combine(folder, "daily", "1.mp3"), Mp3(300));
        Servers.MusicServer.Start(folder, Port);
    }

    static Host OpenList()
    {
        Host host = Game.Start();
        Assert.Equal("", host.Command("click ButtonMp3"));
        host.Wait(1);
        return host;
    }

    /// <summary>
    /// Both are looked up on each read rather than cached, since a new Host builds new objects, as
    /// the daily-song test does midway.
    /// </summary>
    static DowloadLocalMusic Dlm { get { return GameObject.Find("DownloadMusic").GetComponent<DowloadLocalMusic>(); } }
    static AudioSource Source { get { return GameObject.FindWithTag("Music").GetComponent<AudioSource>(); } }

    // Plays on with real time passing (the server streams its files) until the pick is over.
    static void Until(Host host, Func<bool> done)
    {
        // This gives about 15 s of both game time and real time. The 50 ms sleeps matter because
        // WWW fetches on a background task, which game-time waits alone don't advance.
        for (int i = 0; i < 300 && !done(); i++) { host.Wait(0.05f); Thread.Sleep(50); }
        Assert.True(done());
    }

    [Fact]
    public void OpeningTheListShowsItsSectionsAndTheDailySongsAsNew()
    {
        Host host = OpenList();
        string screen = host.Screen();
        Assert.Contains("state: mp3", screen);
        foreach (string row in new[] { "ButtonBack: BACK", "OFFLINE MUSIC", "Song1: Song1 / Artist1", "DAILY MUSIC",
            "Daily song 1: Daily song 1 / Evvania", "Daily song 10: Daily song 10 / Evvania", "DEVICE's MUSIC" })
            Assert.Contains(row, screen);
        Assert.DoesNotContain("Daily song 0", screen);
        Assert.True(GameObject.Find("Daily song 10").GetComponent<ItemMusicMP3>().iconNewSong.activeSelf);
    }

    [Fact]
    public void PickingABundledSongReadsItsCurveBackAndPlaysIt()
    {
        Host host = OpenList();
        string[] lines = File.ReadAllLines("Assets/Resources/Song1.txt");
        float[] curve = lines.Skip(1).Select(float.Parse).ToArray();
        Assert.Equal(int.Parse(lines[0]), curve.Length);
        // With integer division, 8000 / 61 = 131 and 240000 / 131 = 1832, so the file must hold
        // 1832 values.
        Assert.Equal(30 * 8000 / (8000 / 61), curve.Length); // 61 values a second, windows of 131 samples
        Assert.True(curve.Max() > curve.Min() + 0.1f);        // the beat shows in the curve

        // It reads the same on a device whose locale writes numbers with a decimal comma.
        System.Globalization.CultureInfo.DefaultThreadCurrentCulture = new System.Globalization.CultureInfo("fr-FR");
        // Song1.txt was parsed above under the default culture. fr-FR covers only the click and
        // the wait, and setting null in finally restores the culture for later tests.
        try
        {
            host.Command("click Song1");
            Until(host, () => !Dlm.downloading);
        }
        finally { System.Globalization.CultureInfo.DefaultThreadCurrentCulture = null; }
        Music music = GameObject.FindWithTag("Music").GetComponent<Music>();
        // filteredSample is private, so reflection reads it; exact equality shows the game parsed
        // the file to the same floats under fr-FR.
        Assert.Equal(curve, (float[])typeof(Music).GetField("filteredSample", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(music));
        host.Wait(1);
        host.Command("click ButtonBack");
        host.Wait(1);
        host.Command("click ButtonPlay");
        host.Wait(3);
        Assert.Contains("state: game", host.Screen());
        Assert.Same(music.sound[1], Source.clip);
        Assert.True(Source.isPlaying);
    }

    [Fact]
    public void PickingADailySongDownloadsItAndMarksItPlayed()
    {
        Serve(true);
        try
        {
            Host host = OpenList();
            host.Command("click Daily song 1");
            Until(host, () => host.Screen().Contains("DownloadText: online music Downloading"));
            Until(host, () => !Dlm.downloading);
            // The clip name is the link's last path part without its extension: ".../daily/1.mp3"
            // gives "1".
            Assert.Equal("1", Source.clip.name);
            Assert.Equal(300 * 1152, Source.clip.samples);
            Assert.False(GameObject.Find("Daily song 1").GetComponent<ItemMusicMP3>().iconNewSong.activeSelf);
            Assert.Equal(1, PlayerPrefs.GetInt("songPlayOnce_http://music-server.example/daily/1.mp3"));
            // The next start still shows it as played, by its link.
            host = new Host();
            // This Host starts without Game.Start, so GAME_DATA still names OpenList's folder and
            // the played flag is read back from there; song 2, never picked, stays new.
            host.Command("click ButtonMp3");
            host.Wait(1);
            Assert.False(GameObject.Find("Daily song 1").GetComponent<ItemMusicMP3>().iconNewSong.activeSelf);
            Assert.True(GameObject.Find("Daily song 2").GetComponent<ItemMusicMP3>().iconNewSong.activeSelf);
        }
        finally { Servers.MusicServer.Stop(); }
    }

    [Fact]
    public void WithTheServerDownADailySongSaysNoInternetAndKeepsTheSong()
    {
        Host host = OpenList();
        AudioClip before = Source.clip;
        host.Command("click Daily song 1");
        Assert.Contains("DownloadText: no internet", host.Screen());
        Until(host, () => !Dlm.downloading);
        Assert.DoesNotContain("DownloadText", host.Screen());
        Assert.Same(before, Source.clip);
        Assert.Equal(0, PlayerPrefs.GetInt("songPlayOnce_http://music-server.example/daily/1.mp3"));
    }

    [Fact]
    public void AMissingDailySongRefreshesTheListFromTheServer()
    {
        // The pick finds no song on the server, so the game reloads the list from
        // evvaniaServer.txt. That file's Title rows then replace every Daily song row.
        Serve(false);
        try
        {
            Host host = OpenList();
            host.Command("click Daily song 1");
            Until(host, () => host.Screen().Contains("DownloadText: playlist updating"));
            Until(host, () => !Dlm.downloading);
            string screen = host.Screen();
            Assert.Contains("Title 1: Title 1 / Band 1", screen);
            Assert.Contains("Title 10: Title 10 / Band 10", screen);
            Assert.DoesNotContain("Daily song", screen);
        }
        finally { Servers.MusicServer.Stop(); }
    }

    [Fact]
    public void PickingADeviceMp3LoadsIt()
    {
        string file = Path.Combine(Device, "my song.mp3");
        File.WriteAllBytes(file, Mp3(300));
        try
        {
            Host host = OpenList();
            Assert.Contains("my song.mp3: my song.mp3 / pc", host.Screen());
            host.Command("click my song.mp3");
            Until(host, () => !Dlm.downloading);
            Assert.Equal("my song", Source.clip.name);
            Assert.Equal(300 * 1152, Source.clip.samples);
            // Game.Start() made a new, empty data folder, so a count of 1 is this one pick alone.
            Assert.Equal(1, PlayerPrefs.GetInt("_totalDownload")); // the pick is counted, then saved
        }
        finally { File.Delete(file); }
    }

    [Fact]
    public void BackDuringADownloadCancelsIt()
    {
        TextWriter stderr = Console.Error;
        StringWriter log = new StringWriter();
        Serve(true);
        try
        {
            Host host = OpenList();
            AudioClip before = Source.clip;
            host.Command("click Daily song 1");
            Until(host, () => host.Screen().Contains("DownloadText: online music Downloading"));
            Console.SetError(log);
            Assert.Equal("", host.Command("click Containt/ButtonBack"));
            host.Wait(1);
            Assert.False(Dlm.downloading);
            // The real-time sleep gives the cancelled background fetch time to end, and the
            // game-time wait lets the game react. Neither may bring the message back, change the
            // clip or set the played flag.
            Thread.Sleep(2000);
            host.Wait(3);
            Assert.DoesNotContain("DownloadText", host.Screen());
            Assert.Same(before, Source.clip);
            Assert.Equal(0, PlayerPrefs.GetInt("songPlayOnce_http://music-server.example/daily/1.mp3"));
            Assert.DoesNotContain("Exception", log.ToString());
            // A later pick still plays.
            host.Command("click Song1");
            Until(host, () => !Dlm.downloading);
            Assert.Same(GameObject.FindWithTag("Music").GetComponent<Music>().sound[1], Source.clip);
        }
        finally { Console.SetError(stderr); Servers.MusicServer.Stop(); }
    }

    [Fact]
    public void DraggingTheThumbScrollsTheListWithinItsRange()
    {
        Host host = OpenList();
        Transform thumb = GameObject.Find("scrollbar").transform, containt = GameObject.Find("Containt").transform;
        // 19 rows of 0.5: the bar's 6.5 units take the first row to the last.
        host.Command("drag scrollbar -100");
        // Worked example: 2·10·tan 30° ≈ 11.547 units over 480 pixels, so -100 pixels move the
        // thumb 1154.7 / 480 ≈ 2.406 down, from 2 to about -0.406.
        Assert.Equal(2 - 100 * 2 * 10 * Mathf.Tan(30 * Mathf.Deg2Rad) / 480, thumb.localPosition.y, 2);
        // The thumb's 6.5 units map onto the list's 9.5. At -0.406 the thumb has gone 2.406 / 6.5
        // ≈ 0.370 of its range, so Containt sits at 5 + 0.370 × 9.5 ≈ 8.52.
        Assert.Equal(5 + (2 - thumb.localPosition.y) / 6.5f * 19 * 0.5f, containt.localPosition.y, 2);
        host.Command("drag scrollbar -1000");
        // -1000 pixels would go far past the end, so the thumb stops at -4.5, the bottom of its
        // range, and Containt stops at 14.5 = 5 + 9.5.
        Assert.Equal(-4.5f, thumb.localPosition.y);
        Assert.Equal(14.5f, containt.localPosition.y, 2);
        Assert.Equal("nothing reaches Song0\n", host.Command("click Song0"));
        host.Command("drag scrollbar 1000");
        Assert.Equal(2f, thumb.localPosition.y);
        Assert.Equal(5f, containt.localPosition.y, 2);
    }
}
