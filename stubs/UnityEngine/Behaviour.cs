// Stand-in for UnityEngine.Behaviour: a component that can be enabled and disabled; a script gets
// OnEnable and OnDisable when that changes.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        private bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value)
                    return;
                _enabled = value;
                if (this is MonoBehaviour m)
                    Engine.Refresh(m);
            }
        }
    }
}
