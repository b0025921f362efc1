// Stand-in for the Unity engine: the legacy Animation component, which records its play state.
namespace UnityEngine
{
    public class Animation : Behaviour
    {
        public bool isPlaying { get; private set; }
        public bool Play() { isPlaying = true; return true; }
    }
}
