// Stand-in for UnityEngine.Behaviour (Unity is on no registry): a component that can be enabled.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        public bool enabled = true;
    }
}
