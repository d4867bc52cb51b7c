/*
 * Builds one song list from three sources and loads whichever song the player picks. The sources
 * are clips bundled with the Music component, eleven online entries supplied by the FTPClient
 * component, and MP3 files found on the device. SetMusicToAudioSource picks a branch. Bundled
 * clips get precomputed values from ReadFileExtractSamples. Remote and device files are fetched by
 * Player through WWW, then StockFilteredSample reduces the clip to sampleBySecond RMS loudness
 * values per second of audio. A successful load ends by passing a float array to
 * Music.SetFilteredSample, with the public downloading flag acting as the shared busy signal that
 * each loader clears and callers poll.
 */
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Globalization;
using UnityEngine;

/// <summary>
/// gere le telechargement distant, local et le plugin android qui fait un autre type de chargement avec le path
/// </summary>
public class DowloadLocalMusic : MonoBehaviour
{
    /// <summary>
    /// Song lists are indexed in three consecutive blocks: bundled clips from 0 to
    /// lenghtSongEvvania-1, then 11 online entries, then device MP3s. The same index is used for
    /// musicName, artistName and musicDir, so they must always grow and change together.
    /// </summary>
    private PlaylistMusic playlistmusic;
    /// <summary>
    /// Source of the online block: evvaniaTile, evvaniaArtist and evvaniaLink are read at indices 0
    /// to 10, so each needs at least eleven entries by the time Start runs.
    /// </summary>
    private FTPClient ftpClient;
    private Music music;
    private Menu menu;
    /// <summary>
    /// Incremented once for every entry added in any block, so it tracks musicName.Count as long as
    /// entries are only added by the loops in this class.
    /// </summary>
    public int numberMusic = 0;
    /// <summary>
    /// Counts only the device MP3 block, on desktop and Android alike.
    /// </summary>
    public int numberMusicDevice = 0;
    public AudioSource audios;
    /// <summary>
    /// Index into the shared lists of the song last selected; it is set only when a load reaches
    /// its highlighting step.
    /// </summary>
    public int numberItemPlay;

    public GameObject GoDownloadText;
    public GameObject GoDownloadProgress;

    public List<string> musicDir = new List<string>();
    public List<string> musicName = new List<string>();
    public List<string> artistName = new List<string>();
    private int lenghtSongEvvania;
    /// <summary>
    /// Indices below this value play without the pro purchase; DownloadMusicOnDevice sets it to
    /// numberMusic, and the playlist items receive it through the EnableLock broadcast.
    /// </summary>
    public int numberLockMusic=0;
    /// <summary>
    /// Shared busy flag: the loaders raise it before work starts and clear it at the end, while
    /// SetMusicToAudioSource and Player wait on it in frame-by-frame loops.
    /// </summary>
    public bool downloading = false;
    /// <summary>
    /// Selects the start-up path: false analyses bundled clips 0 to 2 and writes their value files,
    /// true reads the value file of clip 1.
    /// </summary>
    public bool ReadOrWrite;
    private string myPath;
    private LowPassFilterDorbenix lpfDorbenix = new LowPassFilterDorbenix();
    private AudioClip clip;
    /// <summary>
    /// RMS results of the latest analysis, one value per window; its length is the window count.
    /// </summary>
    private float[] samplesFiltered;
    public bool enableFilter = false;
    /// <summary>
    /// Persisted under the PlayerPrefs key _totalDownload and reloaded in Start.
    /// </summary>
    public int totalDownload=0;
    public GameObject buttonBackDownloading;

    private float rms;
    /// <summary>
    /// Windows per second of audio, used by both analysis routines; the files store only values and
    /// not this rate, so readers pass the current value to Music.
    /// </summary>
    public int sampleBySecond = 61;
    /// <summary>
    /// Set only after a scan has actually run; on Android it stays false while storage permission
    /// is missing, which lets EnableListMusicByMenu try again later.
    /// </summary>
    private bool downloadOndeviceDone;
    public float[] samples;
    /// <summary>
    /// Current WWW request; Player checks it after its yields and stops when CancelDownloadOnline
    /// or MakeEmptyDATADownloaded has set it to null.
    /// </summary>
    private WWW DATAdownload;

    private void Awake()
    {
        numberItemPlay = 1;
    }

    private void LoadTotalDownload()
    {
        // GetInt returns 0 for a key that was never saved, so a first run counts from zero.
        totalDownload = PlayerPrefs.GetInt("_totalDownload");
    }

    private void SaveTotalDownload()
    {
        totalDownload++;
        PlayerPrefs.SetInt("_totalDownload",totalDownload);
        // The check runs on every save, so once the count reaches 15 the unlock call repeats on
        // each later download.
        if (totalDownload >= 15)
        {
            GoogleServices.UnlockAchievement("YOUR_ACHIEVEMENT_ID");
        }
    }


    // Use this for initialization
    void Start()
    {
        numberMusic = 0;
        numberMusicDevice = 0;
        LoadTotalDownload();

        // All lookups by name and tag happen once here, so these objects must already exist in the
        // scene when Start runs.
        playlistmusic = GameObject.Find("PlayListMusic").GetComponent<PlaylistMusic>();
        ftpClient = GameObject.Find("FTPClient").GetComponent<FTPClient>();
        // The bundled clip count fixes where the online block begins, so it is read before any
        // list is filled.
        lenghtSongEvvania = GameObject.FindGameObjectWithTag("Music").GetComponent<Music>().sound.Length;
        menu = GameObject.FindGameObjectWithTag("Menu").GetComponent<Menu>();
        music = GameObject.FindGameObjectWithTag("Music").GetComponent<Music>();

        lpfDorbenix = new LowPassFilterDorbenix();

        if (!SelectPlatform.IsMobilePlatForm())
        {
            myPath = "C:\\Users\\demo\\Downloads";
        }
        else
        {
            myPath = "/mnt/sdcard";
        }
        
        //Add local music

        for (int i = 0; i < lenghtSongEvvania; i++)
        {
            // Bundled entries get an empty path because their audio comes straight from
            // Music.sound[i]; nameSongDevice and artistSongDevice need at least as many entries as
            // sound has clips.
            musicName.Add(GameObject.FindGameObjectWithTag("Music").GetComponent<Music>().nameSongDevice[i]);
            artistName.Add(GameObject.FindGameObjectWithTag("Music").GetComponent<Music>().artistSongDevice[i]);
            musicDir.Add(string.Empty);
            numberMusic++;
        }

        //Add Music Online DailyMusic
        UpdateSongOnline();

        //Add MusicOndevice
        DownloadMusicOnDevice();

        // The playlist is drawn only after all three blocks exist, since
        // DisplayPlayListSubFunction reads the online block at fixed offsets from the bundled
        // count.
        DisplayPlayList();

        // Init firstMusic to start
        if (!ReadOrWrite)
        {
            // Each call analyses one bundled clip, writes its values under Assets/Resources and
            // passes them to Music, so the last call leaves clip 2's values set.
            StockFilteredSampleAtStart(0);
            StockFilteredSampleAtStart(1);
            StockFilteredSampleAtStart(2);
        }
        else
        {
            // Needs a text file named after clip 1 to be loadable from Resources, normally one
            // produced earlier by the write path.
            ReadFileExtractSamplesAtStart(1);
        }

        // The list starts hidden; EnableListMusicByMenu shows it later.
        EnableListMusic(false);

        GoDownloadText.SetActive(false);
        downloading = false;
        GoDownloadText.GetComponent<TextMesh>().text = string.Empty;
        GoDownloadProgress.transform.parent.gameObject.SetActive(false);
    }



    //each sample say if it's a pic or a valley 60 in one second
    private void WriteSampleInFile(float[] _samplestxt, string name)
    {
        // Format: the first line is the value count, then one value per line. Values are written
        // and read in the invariant culture, so the files read the same under any locale.
        StreamWriter writer = File.CreateText("Assets/Resources/" + name + ".txt");
        writer.WriteLine(_samplestxt.Length.ToString());
        for (int i = 0; i < _samplestxt.Length; i++)
        {
            writer.WriteLine(_samplestxt[i].ToString(CultureInfo.InvariantCulture));
        }
        // Closing flushes the buffered writer, so the last values reach the file.
        writer.Close();
    }


    private void ReadFileExtractSamplesAtStart(int _idMusic)
    {
        string theLine = null;

        // The file is looked up by the clip's name, the same name StockFilteredSampleAtStart
        // passes to WriteSampleInFile.
        TextAsset textSample = Resources.Load(music.sound[_idMusic].name) as TextAsset;
        StringReader reader = new StringReader(textSample.text);

        theLine = reader.ReadLine();
        Debug.Log("sampleLenght " + theLine);
        // The first line is the value count, which sizes the array before the remaining lines are
        // parsed one per value.
        int sampleLenght = int.Parse(theLine);

        float[] _samples = new float[sampleLenght];

        for (int i = 0; i < sampleLenght; i++)
        {
            theLine = reader.ReadLine();
            _samples[i] = float.Parse(theLine, CultureInfo.InvariantCulture);
        }
        GameObject.FindGameObjectWithTag("Music").GetComponent<Music>().SetFilteredSample(_samples, sampleBySecond);
    }

    //Read File Samples exctracted by offline player -- mp3
    private IEnumerator ReadFileExtractSamples(int _idMusic)
    {
        string theLine = null;

        // Same file format and lookup as ReadFileExtractSamplesAtStart, but spread over frames so
        // the progress bar can move while a long file is parsed.
        TextAsset textSample = Resources.Load(music.sound[_idMusic].name) as TextAsset;
        StringReader reader = new StringReader(textSample.text);
        int count = 0;

        theLine = reader.ReadLine();
        Debug.Log("sampleLenght " + theLine);
        int sampleLenght = int.Parse(theLine);

        float[] _samples = new float[sampleLenght];

        for (int i = 0; i < sampleLenght; i++)
        {
            theLine = reader.ReadLine();
            _samples[i] = float.Parse(theLine, CultureInfo.InvariantCulture);
            // count reaches 501 first after 502 lines and then every 501 lines; at that point the
            // bar is redrawn and the coroutine waits 0.01 s so frames keep rendering.
            if (count > 500) //for perfomence
            {
                // Maps read progress onto the second half of the bar: halfway through a
                // 10000-value file, i = 5000 gives 5000 / 10000 / 2 + 0.5 = 0.75.
                GoDownloadProgress.transform.localScale = new Vector3((float)i / sampleLenght / 2F + 0.5F, 1, 1);
                count = 0;
                yield return new WaitForSeconds(0.01F);
            }
            count++;
        }
        yield return new WaitForSeconds(1.0F);

        GameObject.FindGameObjectWithTag("Music").GetComponent<Music>().SetFilteredSample(_samples, sampleBySecond);

        GoDownloadText.GetComponent<TextMesh>().text = string.Empty;
        GoDownloadText.SetActive(false);
        GoDownloadProgress.transform.parent.gameObject.SetActive(false);

        // add admob
        GameObject.Find("Admob").GetComponent<Admob>().ShowInterstitial_Music();

        // cursor VR
        if (menu.VRmode)
        {
            GameObject.Find("CameraMenuVR").GetComponent<ControlModeVR>().Cursor.gameObject.SetActive(true);
            GameObject.Find("CameraMenuVR").GetComponent<ControlModeVR>().SetColorMusicSelected();
        }

        // Clearing the flag releases the wait loop in SetMusicToAudioSource, which then frees the
        // menu button.
        downloading = false;
        yield return 0;
    }



    private void UpdateSongOnline()
    {
        // Appends exactly eleven entries directly after the bundled block, in the order the
        // FTPClient arrays hold them.
        for (int i = 0; i < 11; i++)
        {
            musicName.Add(ftpClient.evvaniaTile[i]);
            artistName.Add(ftpClient.evvaniaArtist[i]);
            musicDir.Add(ftpClient.evvaniaLink[i]);
            numberMusic++;
        }
    }


    private void ReUpdateSongOnline()
    {
        for (int i = 0; i < 11; i++)
        {
            // Overwrites in place at the same offsets rather than appending, so the device entries
            // behind this block keep their indices.
            musicName[i + lenghtSongEvvania] = ftpClient.evvaniaTile[i];
            artistName[i + lenghtSongEvvania] = ftpClient.evvaniaArtist[i];
            musicDir[i + lenghtSongEvvania] = ftpClient.evvaniaLink[i];

        }
         // The playlist is rebuilt so the refreshed titles and artists appear.
         DisplayPlayList();
    }

    //laucnh the player and attribute the loacalisation the file
    public IEnumerator SetMusicToAudioSource(int idMusic, GameObject go)
    {
        Debug.Log("SetMusicToAudioSource");
        //local file
        if (idMusic >= lenghtSongEvvania)
        {
            Debug.Log("SetMusicToAudioSource");
            //purchase pro
            if (PurchaseEric.statePurchaseVesionProBool)
            {
                Debug.Log("SetMusicToAudioSource " + idMusic);
                // Every non-bundled pick with the pro purchase goes through Player with its stored
                // path; the downloading flag is raised first so the load counts as busy.
                GoDownloadText.SetActive(true);
                downloading = true;
                StartCoroutine(Player(musicDir[idMusic], idMusic, go));

                // Beyond the index returned by GetStartItemTreatedByPlugin, the same path is also
                // handed to the Android plugin while the Player coroutine runs.
                if (idMusic > music.GetStartItemTreatedByPlugin())
                {
                    PluginAndroidEric.LoadAudioFile(musicDir[idMusic]);	// plugin android
                }
            }
            else
            {  //no purchase pro
               //check if the local song in the list treated player mp3 editor                        
                if (idMusic < numberLockMusic)
                {
                    // Without the pro purchase, only indices below numberLockMusic load; any other
                    // pick starts the purchase flow instead of playing.
                    GoDownloadText.SetActive(true);
                    downloading = true;
                    StartCoroutine(Player(musicDir[idMusic], idMusic, go));
                }
                else
                {
                    PurchaseEric.Instance().PurchaseVersionPro();
                }
            }
        }
        else //killer system music the other are especificity
        {
            // Bundled clips take this branch: the text is shown, the event is sent to analytics
            // and the action string musicOffline is added on the object tagged MelnoVia.
            GoDownloadText.SetActive(true);
            GoDownloadText.GetComponent<TextMesh>().text = "Offline music downloading";
            Analytics.SetEventAnalytics(Analytics.Event.Button_Offline_music);
            GameObject.FindWithTag("MelnoVia").GetComponent<MelnoVia>().AddAction("musicOffline");

            // An empty bar is shown, and the value reading fills it from 0.5 to 1.
            GoDownloadProgress.transform.localScale = new Vector3(0, 1, 1);
            GoDownloadProgress.transform.parent.gameObject.SetActive(true);
            if (menu.VRmode)
            {
                GameObject.Find("CameraMenuVR").GetComponent<ControlModeVR>().Cursor.gameObject.SetActive(false);
            }
            playlistmusic.ResetFontZiseAll();
            // A bundled clip is assigned directly from Music.sound, so no fetch happens and only
            // its precomputed values are read.
            audios.clip = GameObject.FindGameObjectWithTag("Music").GetComponent<Music>().sound[idMusic];
            numberItemPlay = idMusic;
            // Cyan marks the chosen item after ResetFontZiseAll has reset the others.
            go.transform.GetComponent<TextMesh>().color = new Color(0f, 1f, 1f);
            go.transform.GetComponent<ItemMusicMP3>().SetItemSelected(true);

            GameObject.FindGameObjectWithTag("Menu").GetComponent<Menu>().SetButtonFx(go.GetComponent<TextMesh>(),0.05f);
            downloading = true;

            // The half-second pause lets the message and empty bar show before reading starts.
            yield return new WaitForSeconds(0.5F);

            StartCoroutine(ReadFileExtractSamples(idMusic));

            // Polls each frame until ReadFileExtractSamples clears downloading; only then is the
            // menu button released.
            while (downloading == true)
            {
                yield return 0;
            }
            menu.isPressButton = false;
            yield return new WaitForSeconds(0.5F);
        }
        yield return 0;
    }


    //for music offline only samples stock in clip
    private IEnumerator StockFilteredSample()
    {
        // Window count for the whole clip: a 200 s clip at 61 windows per second gives cycle =
        // 12200.
        int cycle =(int)(audios.clip.length * sampleBySecond);  
        // Frames per window, truncated: a 200 s clip at 44100 Hz has 8,820,000 frames, and
        // 8,820,000 / 12200 = 722.
        int precision = audios.clip.samples / cycle;

        float[] tempSampleFiltered = new float[precision];
        // Holds two interleaved values per frame, matching a two-channel clip, so each GetData
        // call fills exactly one window.
        float[] soundStereo = new float[precision * 2];
        float[] clipMono = new float[precision];
        samples = new float[precision];
        samplesFiltered = new float[cycle];

        int count = 0;

        for (int i = 0; i < cycle; i++)
        {
            // Window i starts at frame i * precision, so the windows are adjacent and do not
            // overlap; the few frames past cycle * precision are not read.
            audios.clip.GetData(soundStereo, i * precision);

            //transform in mono
            for (int j = 0; j < precision * 2; j += 2)
            {
                // Averages each left and right pair into one mono value.
                clipMono[j / 2] = (soundStereo[j] + soundStereo[j + 1]) / 2;
            }

            //filter choice
            if (enableFilter)
            {
                // With the filter on, the RMS is taken over the low-pass filter's output instead
                // of the raw mono window.
                tempSampleFiltered = lpfDorbenix.Filter(clipMono);
            }
            else
            {
                tempSampleFiltered = clipMono;
            }

            //rms value elevate for abscisse
            rms = 0;
            for (int j = 0; j < precision; j++)
            {
                rms += tempSampleFiltered[j] * tempSampleFiltered[j] * 1.7F;
            }
            // Scaled RMS: a window that holds a constant 0.5 gives 0.25 * 1.7 = 0.425 per frame,
            // sqrt(0.425) ≈ 0.652, then times 2 ≈ 1.30.
            rms = Mathf.Sqrt(rms / precision) * 2;


            //end sample with the rms value
            samplesFiltered[i] = rms;

            if (count > 500) //for perfomence
            {
                // Same 0.5 to 1 mapping as in ReadFileExtractSamples, since the fetch already used
                // the first half of the bar.
                GoDownloadProgress.transform.localScale = new Vector3((float)i / cycle / 2F + 0.5F, 1, 1);
                count = 0;
                yield return new WaitForSeconds(0.01F);
            }
            count++;
        }

        // The bar is forced full, because the throttled update inside the loop may have stopped
        // short of 1.
        GoDownloadProgress.transform.localScale = new Vector3(1, 1, 1);
        yield return new WaitForSeconds(1.0F);

        Debug.Log("audios.clip.length " + audios.clip.length);
        Debug.Log("precision " + precision);
        Debug.Log("cycle " + cycle);
        Debug.Log("audios.clip.samples " + audios.clip.samples);

        // Hands the result to Music together with the rate, so Music knows how many values make
        // one second.
        GameObject.FindGameObjectWithTag("Music").GetComponent<Music>().SetFilteredSample(samplesFiltered, sampleBySecond);

        GoDownloadText.GetComponent<TextMesh>().text = string.Empty;
        GoDownloadText.SetActive(false);
        // Clearing the flag lets Player's wait loop proceed to its cleanup.
        downloading = false;

        yield return 0;
    }


    //for music preload 0 to 3 in folder playlist resources it's write in file and after read in file for saving perfomence at the start
    private void StockFilteredSampleAtStart(int _idMusic)
    {
        // Frames per window computed from the whole-second length: 8,820,000 frames over 200 s
        // gives 44100, and 44100 / 61 = 722, truncated.
        int precision = music.sound[_idMusic].samples / (int)music.sound[_idMusic].length / sampleBySecond;
        // Window count comes from the frame total rather than the length: 8,820,000 / 722 = 12216
        // windows, so the last one ends at frame 8,819,952.
        int cycle = music.sound[_idMusic].samples / precision;

        float[] tempSampleFiltered = new float[precision];
        float[] soundStereo = new float[precision * 2];
        float[] clipMono = new float[precision];
        samples = new float[precision];
        samplesFiltered = new float[cycle];

        for (int i = 0; i < cycle; i++)
        {
            music.sound[_idMusic].GetData(soundStereo, i * precision);

            //transform in mono
            for (int j = 0; j < precision * 2; j += 2)
            {
                clipMono[j / 2] = (soundStereo[j] + soundStereo[j + 1]) / 2;
            }

            //filter choice
            if (enableFilter)
            {
                tempSampleFiltered = lpfDorbenix.Filter(clipMono);
            }
            else
            {
                tempSampleFiltered = clipMono;
            }

            //rms value elevate for abscisse
            rms = 0;
            for (int j = 0; j < precision; j++)
            {
                rms += tempSampleFiltered[j] * tempSampleFiltered[j] * 1.7F;
            }
            rms = Mathf.Sqrt(rms / precision) * 2;

            //end sample with the rms value
            samplesFiltered[i] = rms;
        }

        // The file is named after the clip, which is the name the readers later pass to
        // Resources.Load.
        WriteSampleInFile(samplesFiltered, music.sound[_idMusic].name);

        Debug.Log("precision " + precision);
        Debug.Log("cycle " + cycle);
        Debug.Log("audios.clip.samples " + music.sound[_idMusic].samples);
        // Each start-up analysis also sets Music's values immediately, without a file round trip.
        GameObject.FindGameObjectWithTag("Music").GetComponent<Music>().SetFilteredSample(samplesFiltered, sampleBySecond);
    }

    //Read MusicLocal on device       --true  mp3 --false ogg.WAV
    public void DownloadMusicOnDevice()
    {
        // Skips the scan once it has succeeded, so repeated calls do not add duplicate device
        // entries.
        if (!downloadOndeviceDone)
        {
            // dowindows
            if (!SelectPlatform.IsMobilePlatForm())
            {
                DirectoryInfo dir;
                FileInfo[] info;
                dir = new DirectoryInfo(myPath);
                // Searches every subfolder of myPath for .mp3 files.
                info = dir.GetFiles("*.mp3", SearchOption.AllDirectories);

                Debug.Log("Directory  " + Directory.GetCurrentDirectory());

                foreach (FileInfo f in info)
                {
                    musicDir.Add("file:///" + f.FullName);
                    musicName.Add(f.Name);
                    // Desktop files have no tag reading here, so each gets the fixed artist text
                    // pc.
                    artistName.Add("pc");
                    numberMusic++;
                    numberMusicDevice++;
                }
                downloadOndeviceDone = true;
            }
            else
            { //Android
                // Without storage permission nothing is added and the done flag stays false, so
                // the scan can run again later.
                if (PluginAndroidEric.GetPlugin().Call<bool>("DoyouHavePermission"))
                {
                    PluginAndroidEric.GetPlugin().Call("getSongListFromStorage");
                    // The plugin builds its list first; the count and the per-index getters read
                    // from that list.
                    int count = PluginAndroidEric.GetPlugin().Call<int>("Getcount");
                    string[] MusicPathDeviceArray = new string[count];
                    for (int i = 0; i < count; i++)
                    {
                            // Only entries whose format is audio/mpeg are added; the others are
                            // skipped, so plugin indices and list indices do not line up.
                            if (PluginAndroidEric.GetPlugin().Call<string>("GetFormat", i) == "audio/mpeg")
                            {
                                MusicPathDeviceArray[i] = PluginAndroidEric.GetPlugin().Call<string>("GetPath", i);
                                musicDir.Add("file:///" + PluginAndroidEric.GetPlugin().Call<string>("GetPath", i));
                                musicName.Add(PluginAndroidEric.GetPlugin().Call<string>("GetTitle", i));
                                artistName.Add(PluginAndroidEric.GetPlugin().Call<string>("GetArtist", i));
                                numberMusic++;
                                numberMusicDevice++;
                            }
                    }
                    downloadOndeviceDone = true;
                }
            }
        }
        // Runs even when the scan is skipped, and it always sets the lock limit to the current
        // total.
        numberLockMusic = numberMusic;
    }

    private void EnableListMusic(bool _bool)
    {
        // Shows or hides the playlist content, its camera and its scroll bar together.
        playlistmusic.containt.SetActive(_bool);
        playlistmusic.camPlaylist.SetActive(_bool);
        playlistmusic.EnableScrollBar(_bool);
    }

    public void EnableListMusicByMenu(bool _bool)
    {
        playlistmusic.camPlaylist.SetActive(_bool);
        playlistmusic.containt.SetActive(_bool);
        playlistmusic.EnableScrollBar(_bool);

        // Opening the menu retries the device scan if it has not yet succeeded, then redraws the
        // list so new entries appear.
        if (!downloadOndeviceDone)
        {
            DownloadMusicOnDevice();
            DisplayPlayList();
        }
    }

    //display local music in low path listed by plugin
    private void DisplayPlayList()
    {
        // On mobile the list is drawn only with storage permission; on desktop it is always drawn.
        if (SelectPlatform.IsMobilePlatForm())
        {
            if (PluginAndroidEric.GetPlugin().Call<bool>("DoyouHavePermission"))
            {
                DisplayPlayListSubFunction();
            }
        }
        else
        {
            DisplayPlayListSubFunction();
        }
    }


    // the plane add button and song in this code
    private void DisplayPlayListSubFunction()
    {
        //test if we have already song in the list
        if (playlistmusic.containt.transform.childCount > 0)
        {
            // GetComponentsInChildren also returns the container's own Transform, which is why
            // that one is excluded; Destroy acts at the end of the frame, so old and new items
            // coexist until then.
            foreach (Transform childPlayList in playlistmusic.containt.GetComponentsInChildren<Transform>())
            {
                if (childPlayList != playlistmusic.containt.transform)
                {
                    Destroy(childPlayList.gameObject);
                }
            }
        }

        //PlayList
        playlistmusic.numberPosInPlayList = 0;
        playlistmusic.numberMusic = 0;
        playlistmusic.AddInstanceBackButton();
        // The header, back button and section counters are reset before any items are added.
        playlistmusic.AddTextMusicGame("OFFLINE MUSIC");

        //Add shipped music
        for (int i = 0; i < lenghtSongEvvania; i++)
        {
            // Bundled entries appear in list order, one item each.
            playlistmusic.AddInstancePlayList(musicName[i], artistName[i]);
        }
        playlistmusic.AddSpaceInPlayList();

        //Add daily MP3
        playlistmusic.numberMusic++;
        // Only ten of the eleven online entries are shown, at indices bundled count + 1 to bundled
        // count + 10; with three bundled clips that is indices 4 to 13.
        string[] musicNameTemp = new string[10];
        string[] artistNameTemp = new string[10];
        for (int i = 1; i < 11; i++)
        {
            musicNameTemp[i - 1] = musicName[i + lenghtSongEvvania];
            artistNameTemp[i - 1] = artistName[i + lenghtSongEvvania];
        }
        playlistmusic.AddMonthyMusic(musicNameTemp, artistNameTemp);
        playlistmusic.AddSpaceInPlayList();

        //Add Music Local
        playlistmusic.AddTextMusicGame("DEVICE's MUSIC");
        // Device entries start after all eleven online entries, including the first one the
        // section above leaves out.
        for (int i = lenghtSongEvvania + 11; i < musicName.Count; i++)
        {
            playlistmusic.AddInstancePlayList(musicName[i], artistName[i]);
        }
        if (!PurchaseEric.statePurchaseVesionProBool)
        {
            // Without the pro purchase, every playlist item receives the lock limit through
            // EnableLock.
            playlistmusic.gameObject.BroadcastMessage("EnableLock", numberLockMusic);
        }
    }

    public void UnlockAllMusic()
    {
        // Broadcasts Unlock to every playlist item under the playlist object.
        playlistmusic.gameObject.BroadcastMessage("Unlock");
    }



    //to was able download onLIne, and no error
    private bool CheckInternet()
    {
        Debug.Log("CheckInternet");
        try
        {
            // GetResponse runs synchronously, so the calling frame can wait up to the 3000 ms
            // timeout.
            HttpWebRequest myRequest = (HttpWebRequest)WebRequest.Create("http://music-server.example/evvaniaServer.txt");
            myRequest.Timeout = 3000;
            myRequest.Credentials = CredentialCache.DefaultNetworkCredentials;
            using HttpWebResponse response = (HttpWebResponse)myRequest.GetResponse();
            // Only an OK status counts as online; any other status returns false.
            if (response.StatusCode == HttpStatusCode.OK)
            {
                Debug.Log("CheckInternet ok");
                return true;
            }
            Debug.Log("CheckInternet "+response.StatusCode);
                return false;
        }
        catch
        {
            // Any exception, such as a timeout or a failed name lookup, is treated as being
            // offline.
            Debug.Log("CheckInternet catch");
            return false;
        }
    }

    //load music from dataURRL track
    private IEnumerator Player(string pathSound, int idMusic, GameObject go)
    {
        // Clears any previous request so a later null check does not see a stale one.
        DATAdownload=null;

        // The check runs before branching, including for device files that do not need the
        // network.
        bool internet = CheckInternet();
        GoDownloadProgress.transform.localScale = new Vector3(0, 1, 1);

        // track by id and not number phone
        if (idMusic >= 4 && idMusic <= 13)
        {
            // Ids 4 through 13 are treated as online links, and any other id reaching Player loads
            // its path as a local file.
            if (internet)
            {
                GoDownloadProgress.transform.parent.gameObject.SetActive(false);
                buttonBackDownloading.SetActive(false);
                GoDownloadText.GetComponent<TextMesh>().text = string.Empty;

                // unity web request
                DATAdownload = new WWW(pathSound);
                // A short wait gives the request time to start before its state is polled.
                yield return new WaitForSeconds(0.1f);

                // check the state ok DATAdownload
                bool checkStateDownload = false;
                bool hasError = false;
                float tempsProgressDownload = 0;
                float timeOutCheckStateDownload = 0;
                while (!checkStateDownload)
                {
                    // The loop ends when progress moves above zero or an error appears.
                    tempsProgressDownload = DATAdownload.progress;
                    if (DATAdownload.progress > 0f || DATAdownload.error != null)
                    {
                        // A progress of 1 at the very first sign of activity is flagged as a
                        // failure.
                        if(tempsProgressDownload==1){hasError = true;}
                        checkStateDownload = true;
                    }
                    Debug.Log("download.progress "+DATAdownload.progress);
                    timeOutCheckStateDownload += Time.deltaTime;
                    // If neither progress nor an error shows within 3 s of frame time, the load is
                    // cancelled and the UI is reset.
                    if (timeOutCheckStateDownload > 3) // timeOut 3 second for this check up
                    {
                        CancelDownloadOnline();
                        yield break;
                    }
                    yield return 0;
                }
                Debug.Log("download.error"+DATAdownload.error +" "+ DATAdownload.progress);
                // destroy instance only one no bug in the list else see in diferrent game object posibility
                if (DATAdownload.error != null || hasError)
                {
                    // On error the online list is fetched again, given 2 s, and then written over
                    // the online block.
                    Debug.Log("Dossier non troouver");
                    // no internet or error  
                    GoDownloadText.GetComponent<TextMesh>().text = "playlist updating";
                    StartCoroutine(ftpClient.Getib3dDataText());
                    yield return new WaitForSeconds(2f);
                    ReUpdateSongOnline();
                }
                else
                {
                    GoDownloadProgress.transform.parent.gameObject.SetActive(true);
                    buttonBackDownloading.SetActive(true);
                    GoDownloadText.GetComponent<TextMesh>().text = "online music Downloading";

                    Analytics.SetEventAnalytics(Analytics.Event.Button_Online_music);
                    GameObject.FindWithTag("MelnoVia").GetComponent<MelnoVia>().AddAction("musicOnline");

                    while (!DATAdownload.isDone)
                    {
                        // Above 90 percent the back button is hidden, so the download can no
                        // longer be cancelled from it.
                        if (DATAdownload.progress > 0.9F)
                        {
                            buttonBackDownloading.SetActive(false);
                            GoDownloadText.GetComponent<TextMesh>().text = "data filtering";

                            // cursor VR
                            if (menu.VRmode)
                            {
                                GameObject.Find("CameraMenuVR").GetComponent<ControlModeVR>().Cursor.gameObject.SetActive(false);
                            }
                        }
                        // The fetch fills only the first half of the bar, 0 to 0.5; analysis fills
                        // the rest.
                        GoDownloadProgress.transform.localScale = new Vector3(DATAdownload.progress / 2F, 1, 1);
                        yield return 0;
                        if (DATAdownload == null) yield break; // cancelled
                    }
                    // A nonzero clip length is the condition for marking the item selected and
                    // recording the play.
                    if (DATAdownload.GetAudioClip().length > 0)
                    {
                        Debug.Log("download.audioClip.length");
                        playlistmusic.ResetFontZiseAll();
                        numberItemPlay = idMusic;
                        go.transform.GetComponent<TextMesh>().color = new Color(0f, 1f, 1f);
                        go.transform.GetComponent<ItemMusicMP3>().SetItemSelected(true);
                        go.transform.GetComponent<ItemMusicMP3>().DisableIconNewSong();

                        GameObject.FindGameObjectWithTag("Menu").GetComponent<Menu>().SetButtonFx(go.GetComponent<TextMesh>(), 0.05f);

                        // The online slot is converted by subtracting 3, so id 4 is saved as 1 and
                        // id 13 as 10.
                        ftpClient.SaveSongAlreadyPlayOnce(idMusic - 3);
                    }
                }
            }
            else
            { // no connection
                // Offline: the message stays for 1.5 s, then the shared cleanup below runs with no
                // request.
                Debug.Log("Pas de connection");
                GoDownloadText.GetComponent<TextMesh>().text = "no internet"; 
                GoDownloadProgress.transform.parent.gameObject.SetActive(false);
                buttonBackDownloading.SetActive(false);

                if (menu.VRmode)
                {
                    GameObject.Find("CameraMenuVR").GetComponent<ControlModeVR>().Cursor.gameObject.SetActive(true);
                    GameObject.Find("CameraMenuVR").GetComponent<ControlModeVR>().SetColorMusicSelected();
                }
                yield return new WaitForSeconds(1.5f);
            }
        }
        else
        {// local file
            Debug.Log("download on device");
            DATAdownload = new WWW(pathSound);

            GoDownloadProgress.transform.parent.gameObject.SetActive(true);

            //VR pression button start five second dela 1
            if (menu.VRmode)
            {
                GameObject.Find("CameraMenuVR").GetComponent<ControlModeVR>().Cursor.gameObject.SetActive(false);
            }

            GoDownloadText.GetComponent<TextMesh>().text = "device's music downloading";

            Analytics.SetEventAnalytics(Analytics.Event.Button_Device_music);
            GameObject.FindWithTag("MelnoVia").GetComponent<MelnoVia>().AddAction("musicOndevice");

            while (!DATAdownload.isDone)
            {
                GoDownloadProgress.transform.localScale = new Vector3(DATAdownload.progress / 2F, 1, 1);
                yield return 0;
                if (DATAdownload == null) yield break; // cancelled
            }
            GoDownloadText.GetComponent<TextMesh>().text = "data filtering";
            playlistmusic.ResetFontZiseAll();
            numberItemPlay = idMusic;
            go.transform.GetComponent<TextMesh>().color = new Color(0f, 1f, 1f);
            go.transform.GetComponent<ItemMusicMP3>().SetItemSelected(true);

            GameObject.FindGameObjectWithTag("Menu").GetComponent<Menu>().SetButtonFx(go.GetComponent<TextMesh>(), 0.05f);

        }
        // Yielding the request waits for it to finish; after the offline branch it is null and
        // only one frame passes.
        yield return DATAdownload;

        if (DATAdownload != null)
        {
            yield return new WaitForSeconds(0.5F);
            if (DATAdownload == null) yield break; // cancelled
            // A clip whose length is zero is not analysed, and only a log line is written.
            clip = DATAdownload.GetAudioClip();
            Debug.Log("clip.samples " + clip.samples);
            if (clip.length != 0)
            {
                audios.clip = clip;
                // Analysis runs as its own coroutine, and this loop waits until it clears
                // downloading.
                StartCoroutine(StockFilteredSample());

                while (downloading == true)
                {
                    yield return 0;
                }
            }
            else
            {
                Debug.Log("Ogg vorbis download failed. (Incorrect link?)"); //if file could not be downloaded or found
            }
        }
        // Shared cleanup after any branch that did not exit early: the menu button is freed and
        // the text and bar are hidden.
        menu.isPressButton = false;
        GoDownloadText.GetComponent<TextMesh>().text = string.Empty;
        GoDownloadText.SetActive(false);
        GoDownloadProgress.transform.parent.gameObject.SetActive(false);

        // add admob
        GameObject.Find("Admob").GetComponent<Admob>().ShowInterstitial_Music();

        // cursor VR
        if (menu.VRmode)
        {
            GameObject.Find("CameraMenuVR").GetComponent<ControlModeVR>().Cursor.gameObject.SetActive(true);
            GameObject.Find("CameraMenuVR").GetComponent<ControlModeVR>().SetColorMusicSelected();
        }

        downloading = false;
        // The persisted counter grows each time Player reaches this point, whichever branch ran.
        SaveTotalDownload();
    }

    public void CancelDownloadOnline()
    {
        // Resets the same UI state as Player's cleanup and clears the busy flag right away.
        buttonBackDownloading.SetActive(false);
        menu.isPressButton = false;
        GoDownloadText.GetComponent<TextMesh>().text = string.Empty;
        GoDownloadText.SetActive(false);
        GoDownloadProgress.transform.parent.gameObject.SetActive(false);

        // cursor VR
        if (menu.VRmode)
        {
            GameObject.Find("CameraMenuVR").GetComponent<ControlModeVR>().Cursor.gameObject.SetActive(true);
            GameObject.Find("CameraMenuVR").GetComponent<ControlModeVR>().SetColorMusicSelected();
        }
        downloading = false;
        // Clearing the reference makes a later Player step see no download and end there.
        DATAdownload = null;
    }

    public void MakeEmptyDATADownloaded()
    {
        // Only drops the request, so a running Player stops at its next null check, without the UI
        // reset that CancelDownloadOnline does.
        DATAdownload = null;
    }

    // Update is called once per frame
    void Update()
    {
    }
}
