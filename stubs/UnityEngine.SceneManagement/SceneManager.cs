// Stand-in for UnityEngine.SceneManagement (Unity is on no registry). Scene files are not
// written: a load destroys the scene's objects at the end of the frame and raises sceneLoaded,
// where the host builds the named scene.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single
    }

    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        internal static AsyncOperation pending;
        static string _pendingName;
        static Scene _active;
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene()
        {
            return _active;
        }

        public static void LoadScene(string sceneName)
        {
            LoadSceneAsync(sceneName);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            pending = new AsyncOperation();
            _pendingName = sceneName;
            return pending;
        }

        /// <summary>
        /// Destroys every root object not kept by DontDestroyOnLoad, then makes the scene asked
        /// for the active one.
        /// </summary>
        internal static void LoadPending()
        {
            if (pending == null)
            {
                return;
            }
            AsyncOperation operation = pending;
            pending = null;
            foreach (GameObject go in Engine.Objects.ToArray())
            {
                if (go.transform.parent == null && !go.kept)
                {
                    Engine.DestroyNow(go);
                }
            }
            _active = new Scene { name = _pendingName };
            System.Console.WriteLine("[scene] " + _pendingName);
            operation.progress = 1;
            operation.isDone = true;
            if (sceneLoaded != null)
            {
                sceneLoaded(_active, LoadSceneMode.Single);
            }
        }
    }
}
