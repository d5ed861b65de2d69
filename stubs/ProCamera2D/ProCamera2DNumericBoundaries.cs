// Stand-in for ProCamera2D's numeric boundaries (on no registry): keeps its camera's position
// within the four boundaries.
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
    public class ProCamera2DNumericBoundaries : MonoBehaviour
    {
        public float TopBoundary, LeftBoundary, BottomBoundary, RightBoundary;

        void Update()
        {
            Vector3 position = transform.position;
            position.x = Mathf.Clamp(position.x, LeftBoundary, RightBoundary);
            position.y = Mathf.Clamp(position.y, BottomBoundary, TopBoundary);
            transform.position = position;
        }
    }
}
