// Stand-in for Unity's engine (UnityEngine): AudioClip with real samples, AudioSource with a playback time that follows the frames (no sound is played).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum FFTWindow { Rectangular, Triangle, Hamming, Hanning, Blackman, BlackmanHarris }

    public sealed class AudioClip : Object
    {
        internal float[] data;   // interleaved by channel

        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }
        public float length { get { return frequency > 0 ? samples / (float)frequency : 0f; } }

        internal AudioClip(string name, float[] data, int channels, int frequency)
        {
            this.name = name;
            this.data = data;
            this.channels = channels;
            this.frequency = frequency;
            samples = data.Length / channels;
        }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            // The stream argument is ignored: the clip always holds all of its samples in memory,
            // starting at zero.
            return new AudioClip(name, new float[lengthSamples * channels], channels, frequency);
        }

        // Fills data from frame offsetSamples on; zero past the end.
        public bool GetData(float[] data, int offsetSamples)
        {
            int start = offsetSamples * channels;
            for (int i = 0; i < data.Length; i++)
                data[i] = start + i >= 0 && start + i < this.data.Length ? this.data[start + i] : 0f;
            return true;
        }

        public bool SetData(float[] data, int offsetSamples)
        {
            int start = offsetSamples * channels;
            for (int i = 0; i < data.Length && start + i < this.data.Length; i++)
                if (start + i >= 0) this.data[start + i] = data[i];
            return true;
        }

        // The samples of one channel from frame first on, count of them, zero outside the clip.
        internal float[] Channel(int channel, int first, int count)
        {
            float[] result = new float[count];
            for (int i = 0; i < count; i++)
            {
                int frame = first + i;
                if (frame >= 0 && frame < samples) result[i] = data[frame * channels + channel];
            }
            return result;
        }
    }

    public sealed class AudioSource : Behaviour
    {
        static readonly List<AudioSource> sources = new List<AudioSource>();

        AudioClip clipField;
        float timeField;
        bool paused, awoken;

        public float volume = 1f;
        public float pitch = 1f;
        public bool mute;
        public bool loop;
        public float panStereo;
        // Honoured on the first frame the source is active and enabled; false unless the scene sets it.
        public bool playOnAwake;
        public bool isPlaying { get; private set; }
        // Every one-shot asked of this source, in order.
        public readonly List<AudioClip> oneShots = new List<AudioClip>();

        /// <summary>
        /// Playback time moves only when EngineLoop runs its audio step, whereas Unity advances
        /// playing sources on its own.
        /// </summary>
        static AudioSource() { EngineLoop.audioStep += Step; }
        public AudioSource() { sources.Add(this); }

        public AudioClip clip
        {
            get { return clipField; }
            set { if (!ReferenceEquals(clipField, value)) { Stop(); clipField = value; } }
        }

        public float time
        {
            get { return timeField; }
            set { timeField = Mathf.Clamp(value, 0f, clipField != null ? clipField.length : 0f); }
        }

        public void Play()
        {
            if (paused) { UnPause(); return; }
            timeField = 0f;
            isPlaying = clipField != null;
        }

        public void Stop() { isPlaying = false; paused = false; timeField = 0f; }
        public void Pause() { if (isPlaying) { isPlaying = false; paused = true; } }
        public void UnPause() { if (paused) { paused = false; isPlaying = true; } }

        public void PlayOneShot(AudioClip clip) { oneShots.Add(clip); }
        /// <summary>
        /// volumeScale is ignored and the clip is only recorded, not mixed in, whereas Unity plays
        /// the clip scaled by volumeScale.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) { oneShots.Add(clip); }

        // Advances every playing source by the frame's scaled time and its pitch; the clip end wraps or stops.
        static void Step()
        {
            sources.RemoveAll(s => s.destroyed);
            foreach (AudioSource s in sources.ToArray())
            {
                if (!s.isActiveAndEnabled) continue;
                if (!s.awoken) { s.awoken = true; if (s.playOnAwake) s.Play(); }
                if (!s.isPlaying || s.clipField == null) continue;
                float length = s.clipField.length;
                s.timeField += Time.deltaTime * s.pitch;
                if (s.timeField < length) continue;
                if (s.loop && length > 0f) s.timeField %= length;
                else s.Stop();
            }
        }

        // The window of n samples of one channel that ends at the current time, scaled by the volume.
        float[] Window(int channel, int n)
        {
            if (!isPlaying || clipField == null || mute) return new float[n];
            int now = (int)(timeField * clipField.frequency);
            float[] w = clipField.Channel(channel, now - n, n);
            for (int i = 0; i < n; i++) w[i] *= volume;
            return w;
        }

        public void GetOutputData(float[] samples, int channel)
        {
            Window(channel, samples.Length).CopyTo(samples, 0);
        }

        // Magnitudes of the first samples.Length bins of a transform over twice that many samples, windowed.
        public void GetSpectrumData(float[] samples, int channel, FFTWindow window)
        {
            // Unity requires a power-of-two length from 64 to 8192; this stub takes any length and
            // falls back to a plain DFT when the length is not a power of two.
            int n = samples.Length * 2;
            float[] w = Window(channel, n);
            double[] re = new double[n], im = new double[n];
            for (int i = 0; i < n; i++) re[i] = w[i] * Weight(window, i, n);
            Transform(re, im);
            for (int k = 0; k < samples.Length; k++)
                samples[k] = (float)(System.Math.Sqrt(re[k] * re[k] + im[k] * im[k]) / n);
        }

        static double Weight(FFTWindow window, int i, int n)
        {
            double x = 2 * System.Math.PI * i / (n - 1);
            switch (window)
            {
                case FFTWindow.Triangle: return 1 - System.Math.Abs((i - (n - 1) / 2.0) / ((n - 1) / 2.0));
                case FFTWindow.Hamming: return 0.54 - 0.46 * System.Math.Cos(x);
                case FFTWindow.Hanning: return 0.5 - 0.5 * System.Math.Cos(x);
                case FFTWindow.Blackman: return 0.42 - 0.5 * System.Math.Cos(x) + 0.08 * System.Math.Cos(2 * x);
                case FFTWindow.BlackmanHarris: return 0.35875 - 0.48829 * System.Math.Cos(x) + 0.14128 * System.Math.Cos(2 * x) - 0.01168 * System.Math.Cos(3 * x);
                default: return 1;
            }
        }

        // In-place FFT (radix 2) when n is a power of two, else a plain DFT.
        static void Transform(double[] re, double[] im)
        {
            int n = re.Length;
            if ((n & (n - 1)) != 0)
            {
                double[] r = new double[n], m = new double[n];
                for (int k = 0; k < n; k++)
                    for (int t = 0; t < n; t++)
                    {
                        double a = -2 * System.Math.PI * k * t / n;
                        r[k] += re[t] * System.Math.Cos(a) - im[t] * System.Math.Sin(a);
                        m[k] += re[t] * System.Math.Sin(a) + im[t] * System.Math.Cos(a);
                    }
                r.CopyTo(re, 0); m.CopyTo(im, 0);
                return;
            }
            for (int i = 1, j = 0; i < n; i++)
            {
                int bit = n >> 1;
                for (; (j & bit) != 0; bit >>= 1) j ^= bit;
                j |= bit;
                if (i < j) { (re[i], re[j]) = (re[j], re[i]); (im[i], im[j]) = (im[j], im[i]); }
            }
            for (int len = 2; len <= n; len <<= 1)
            {
                double a = -2 * System.Math.PI / len;
                for (int i = 0; i < n; i += len)
                    for (int k = 0; k < len / 2; k++)
                    {
                        double c = System.Math.Cos(a * k), s = System.Math.Sin(a * k);
                        int p = i + k, q = i + k + len / 2;
                        double tr = re[q] * c - im[q] * s, ti = re[q] * s + im[q] * c;
                        re[q] = re[p] - tr; im[q] = im[p] - ti;
                        re[p] += tr; im[p] += ti;
                    }
            }
        }
    }

    public sealed class AudioHighPassFilter : Behaviour
    {
        /// <summary>
        /// Only holds the cutoff: nothing here filters the samples a source reports, whereas
        /// Unity's filter attenuates sound below the cutoff.
        /// </summary>
        public float cutoffFrequency = 5000f;
    }
}
