// Stand-in for the Unity engine's Behaviour: a component that can be enabled or disabled.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool enabledFlag = true;

        public bool enabled {
            get { return enabledFlag; }
            set {
                if (enabledFlag == value) return;
                enabledFlag = value;
                if (this is MonoBehaviour m && m.awoken && !destroyed && go.activeInHierarchy) {
                    if (value) m.Enable();
                    else m.Disable();
                }
            }
        }
    }
}
