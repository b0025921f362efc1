// Stand-in for the Unity engine: AudioSource and AudioClip. No sound is made; the source records
// its play state, and plays only when it has a clip.
namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        /// <summary>0 plays the clip flat (2D), 1 in space at the source (3D).</summary>
        public float spatialBlend;
        public bool isPlaying { get; private set; }
        public bool isPaused { get; private set; }
        public void Play() { if (clip == null) return; isPlaying = true; isPaused = false; }
        public void Pause() { if (isPlaying) { isPlaying = false; isPaused = true; } }
        public void Stop() { isPlaying = false; isPaused = false; }
    }
}
