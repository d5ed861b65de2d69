// Stand-in for UnityEngine.Resources and TextAsset (Unity is on no registry): text files of the
// Resources folder that the build copies beside itself.
using System.IO;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        /// <summary>
        /// Finds PATH.xml or PATH.txt under Resources; null when there is none.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            foreach (string extension in new[] { ".xml", ".txt" })
            {
                string file = Path.Combine(System.AppContext.BaseDirectory, "Resources", path + extension);
                if (File.Exists(file))
                {
                    return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) } as T;
                }
            }
            return null;
        }
    }
}
