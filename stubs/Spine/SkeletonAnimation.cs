// Stand-in for Spine's Unity runtime (on no registry): nothing is drawn; a skeleton keeps its
// skin and colour, and its animation keeps the name and loop asked for.
using UnityEngine;

namespace Spine
{
    public class Skeleton
    {
        public string skin;
        public Color color = Color.white;

        public void SetColor(Color value)
        {
            color = value;
        }
    }
}

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public bool loop;
        public string AnimationName;
        public string initialSkinName;
        public Skeleton Skeleton = new Skeleton();

        /// <summary>
        /// Applies initialSkinName to the skeleton.
        /// </summary>
        public void Initialize(bool overwrite)
        {
            Skeleton.skin = initialSkinName;
        }

        internal override Object Clone()
        {
            var copy = (SkeletonAnimation)base.Clone();
            copy.Skeleton = new Skeleton { skin = Skeleton.skin, color = Skeleton.color };
            return copy;
        }
    }
}
