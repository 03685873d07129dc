// Stands in for Unity's audio types (no sound).
namespace UnityEngine
{
    public class AudioClip : Object
    {
        float[] data = new float[0];
        int channelCount = 1, rate = 44100;

        public int channels { get { return channelCount; } }
        public int frequency { get { return rate; } }
        public int samples { get { return data.Length / channelCount; } }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            AudioClip clip = new AudioClip();
            clip.name = name;
            clip.channelCount = channels;
            clip.rate = frequency;
            clip.data = new float[lengthSamples * channels];
            return clip;
        }
        public bool GetData(float[] target, int offsetSamples)
        {
            for (int i = 0; i < target.Length && offsetSamples * channelCount + i < data.Length; i++) target[i] = data[offsetSamples * channelCount + i];
            return true;
        }
        public bool SetData(float[] source, int offsetSamples)
        {
            for (int i = 0; i < source.Length && offsetSamples * channelCount + i < data.Length; i++) data[offsetSamples * channelCount + i] = source[i];
            return true;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        bool playing;
        public bool isPlaying { get { return playing; } }
        /// <summary>
        /// Here isPlaying stays true until Stop, even past the end of a non-looping clip; Unity
        /// clears it when playback ends.
        /// </summary>
        public void Play() { playing = clip != null; }
        public void Stop() { playing = false; }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }
}
