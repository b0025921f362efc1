// Stand-in for the Unity engine: the legacy Animation component, which records its play state and
// the clip it was last told to play by name.
namespace UnityEngine
{
    public class Animation : Behaviour
    {
        public bool isPlaying { get; private set; }
        string m_clip;
        public bool Play() { isPlaying = true; return true; }
        public bool Play(string animation) { m_clip = animation; isPlaying = true; return true; }
        public bool IsPlaying(string name) { return isPlaying && m_clip == name; }
    }
}
