// Stand-in for Unity's Behaviour: a component that can be enabled and disabled.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                OnEnabledChanged();
            }
        }

        /// <summary>Runs OnEnable/OnDisable on script components; built-in behaviours only keep the flag.</summary>
        internal virtual void OnEnabledChanged() { }
    }
}
