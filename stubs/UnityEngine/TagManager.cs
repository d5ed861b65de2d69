// The tags and layers of ProjectSettings/TagManager.asset, which the build copies beside itself,
// as Unity reads them; Unity's built-in tags and layers come first.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class UnityException : System.Exception
    {
        public UnityException(string message) : base(message)
        {
        }
    }

    internal static class TagManager
    {
        static List<string> _tags, _layers;

        static void Load()
        {
            _tags = new List<string> { "Untagged", "Respawn", "Finish", "EditorOnly", "MainCamera", "Player", "GameController" };
            _layers = new List<string>();
            List<string> list = null;
            foreach (string line in File.ReadAllLines(Path.Combine(System.AppContext.BaseDirectory, "ProjectSettings", "TagManager.asset")))
            {
                string text = line.Trim();
                if (text == "tags:" || text == "layers:")
                {
                    list = text == "tags:" ? _tags : _layers;
                }
                else if (text.StartsWith("-") && line.StartsWith("  -") && list != null)
                {
                    list.Add(text.Substring(1).Trim());
                }
                else if (!line.StartsWith("  -"))
                {
                    list = null;
                }
            }
        }

        /// <summary>
        /// Returns the tag, or throws as Unity does for a tag that is not defined.
        /// </summary>
        internal static string Check(string tag)
        {
            if (_tags == null)
            {
                Load();
            }
            if (!_tags.Contains(tag))
            {
                throw new UnityException("Tag: " + tag + " is not defined.");
            }
            return tag;
        }

        internal static int Layer(string name)
        {
            if (_layers == null)
            {
                Load();
            }
            return string.IsNullOrEmpty(name) ? -1 : _layers.IndexOf(name);
        }
    }
}
