// Stand-in for UnityEngine.LayerMask (Unity is on no registry): a bit for each layer.
namespace UnityEngine
{
    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask)
        {
            return mask.value;
        }

        public static implicit operator LayerMask(int value)
        {
            return new LayerMask { value = value };
        }

        /// <summary>
        /// The layer's number in TagManager.asset, or -1 for an unknown name.
        /// </summary>
        public static int NameToLayer(string layerName)
        {
            return TagManager.Layer(layerName);
        }
    }
}
