// Stand-in for UnityEngine.RectTransform (Unity is on no registry): a UI object's transform, its
// anchored position kept as its local position.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = value; }
        }
    }
}
