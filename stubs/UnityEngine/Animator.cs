// Stand-in for Unity's Animator: keeps the state it is told to play; nothing animates.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        string _state;

        public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }

        public void Play(string stateName, int layer, float normalizedTime) { _state = stateName; }
    }
}
