// Stand-in for UnityEngine (Unity engine): AudioClip and AudioSource. A source "plays" its clip for
// clip.length seconds of unscaled time (audio ignores Time.timeScale, as in Unity); nothing is heard.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        float m_Length = 1f;
        public float length => m_Length;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, m_Length = (float)lengthSamples / frequency };
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        [System.NonSerialized] bool playing, paused;
        [System.NonSerialized] float startedAt, pausedAt;

        static float Now => Time.unscaledTime;
        float Elapsed => (paused ? pausedAt : Now) - startedAt;
        float Length => clip != null ? clip.length : 0f;

        public bool isPlaying => playing && !paused && isActiveAndEnabled && clip != null && (loop || Elapsed < Length);

        public float time
        {
            get
            {
                if (!playing || clip == null || Length <= 0) return 0f;
                float e = Elapsed;
                return loop ? e % Length : (e < Length ? e : 0f);
            }
            set { startedAt = (paused ? pausedAt : Now) - value; }
        }

        public void Play()
        {
            if (!isActiveAndEnabled) return;
            playing = true;
            paused = false;
            startedAt = Now;
        }
        public void Stop() { playing = false; paused = false; }
        public void Pause()
        {
            if (!playing || paused) return;
            paused = true;
            pausedAt = Now;
        }
        public void UnPause()
        {
            if (!paused) return;
            paused = false;
            startedAt += Now - pausedAt;
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f)
        {
            if (clip == null) return;
            var go = new GameObject("One shot audio");
            go.transform.position = position;
            var s = go.AddComponent<AudioSource>();
            s.clip = clip;
            s.volume = volume;
            s.Play();
            // The delay runs on scaled time while the clip runs on unscaled time. Unity instead
            // multiplies the delay by Time.timeScale, using at least 0.01.
            Destroy(go, clip.length);
        }
    }
}
