// Stand-in for Unity's engine (UnityEngine): WWW (file:// and http(s):// in the background, MP3 through NLayer), Resources.Load and TextAsset.
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWW : CustomYieldInstruction, System.IDisposable
    {
        // The default handler takes the proxy from http_proxy / HTTP_PROXY.
        static readonly HttpClient client = new HttpClient();

        readonly CancellationTokenSource cancel = new CancellationTokenSource();
        volatile bool done;
        long received, total;
        byte[] data;
        string errorText;
        AudioClip clip;

        public string url { get; private set; }
        public bool isDone { get { return done; } }
        public float progress { get { return done ? 1f : total > 0 ? Interlocked.Read(ref received) / (float)total : 0f; } }
        public string error { get { return done ? errorText : null; } }
        public byte[] bytes { get { return done && data != null ? data : new byte[0]; } }
        public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
        public override bool keepWaiting { get { return !done; } }

        public WWW(string url)
        {
            this.url = url;
            Task.Run(Fetch);
        }

        async Task Fetch()
        {
            try
            {
                if (url.StartsWith("file://")) data = File.ReadAllBytes(FilePath(url));
                else await Download();
            }
            catch (System.Exception e) { errorText = e.Message; }
            done = true;
        }

        async Task Download()
        {
            using (HttpResponseMessage response = await client.GetAsync(url, HttpCompletionOption.ResponseHeadersRead, cancel.Token))
            {
                total = response.Content.Headers.ContentLength ?? 0;
                MemoryStream body = new MemoryStream();
                using (Stream stream = await response.Content.ReadAsStreamAsync(cancel.Token))
                {
                    byte[] buffer = new byte[65536];
                    int n;
                    while ((n = await stream.ReadAsync(buffer, 0, buffer.Length, cancel.Token)) > 0)
                    {
                        body.Write(buffer, 0, n);
                        Interlocked.Add(ref received, n);
                    }
                }
                data = body.ToArray();
                if (!response.IsSuccessStatusCode) errorText = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
        }

        // "file:///C:/x" gives "C:/x"; "file:///" + "/abs/path" gives "/abs/path".
        static string FilePath(string fileUrl)
        {
            string path = fileUrl.Substring("file://".Length);
            if (path.Length > 2 && path[0] == '/' && path[2] == ':') return path.Substring(1);
            return "/" + path.TrimStart('/');
        }

        // The whole file decoded as MP3; a clip of length 0 when there is nothing to decode.
        public AudioClip GetAudioClip()
        {
            if (clip != null) return clip;
            string name = url.Substring(System.Math.Max(url.LastIndexOf('/'), url.LastIndexOf('\\')) + 1);
            int query = name.IndexOf('?');
            if (query >= 0) name = name.Substring(0, query);
            name = Path.GetFileNameWithoutExtension(System.Uri.UnescapeDataString(name));
            if (!done || errorText != null) return new AudioClip(name, new float[0], 1, 44100);
            try
            {
                using (NLayer.MpegFile mp3 = new NLayer.MpegFile(new MemoryStream(bytes)))
                {
                    List<float> samples = new List<float>();
                    float[] buffer = new float[8192];
                    int n;
                    while ((n = mp3.ReadSamples(buffer, 0, buffer.Length)) > 0) samples.AddRange(new System.ArraySegment<float>(buffer, 0, n));
                    clip = new AudioClip(name, samples.ToArray(), mp3.Channels, mp3.SampleRate);
                }
            }
            catch (System.Exception e)
            {
                Debug.Log("WWW.GetAudioClip: " + e.Message);
                clip = new AudioClip(name, new float[0], 1, 44100);
            }
            return clip;
        }

        public void Dispose() { cancel.Cancel(); }
    }

    public sealed class TextAsset : Object
    {
        public byte[] bytes { get; private set; }
        public string text { get; private set; }

        internal TextAsset(string name, string file)
        {
            this.name = name;
            bytes = File.ReadAllBytes(file);
            text = File.ReadAllText(file);
        }
    }

    public static class Resources
    {
        // Reads <working dir>/Assets/Resources/<path>.txt; null when there is no such file.
        public static Object Load(string path)
        {
            // Only a .txt file on disk under the working folder loads in this stub, and it always
            // comes back as a TextAsset; Unity's Resources.Load finds assets of any type that were
            // built into the player from Resources folders.
            string file = Path.Combine(Directory.GetCurrentDirectory(), "Assets", "Resources", path + ".txt");
            return File.Exists(file) ? new TextAsset(Path.GetFileName(path), file) : null;
        }
    }
}
