// Stand-in for UnityEngine.EventSystems (Unity is on no registry), which MapManager imports and
// nothing here uses.
namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
    }
}
