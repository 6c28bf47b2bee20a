// Stand-in for Unity's (legacy) Animation: records what it is told to play; nothing animates.
namespace UnityEngine
{
    public class Animation : Behaviour
    {
        string _playing;

        public bool isPlaying { get { return _playing != null; } }

        public bool Play() { _playing = ""; return true; }

        public bool Play(string animation) { _playing = animation ?? ""; return true; }

        public bool IsPlaying(string name) { return _playing == name; }

        public void Stop() { _playing = null; }
    }
}
