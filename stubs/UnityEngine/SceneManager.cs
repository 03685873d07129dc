// Stands in for UnityEngine.SceneManagement and AsyncOperation.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        readonly int handle;
        readonly string sceneName;
        readonly int index;
        internal Scene(int handle, string name, int buildIndex) { this.handle = handle; sceneName = name; index = buildIndex; }

        public string name { get { return sceneName; } }
        public int buildIndex { get { return index; } }
        public override bool Equals(object other) { return other is Scene && ((Scene)other).handle == handle; }
        public override int GetHashCode() { return handle; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return Engine.activeScene; }
        /// <summary>
        /// Only the active scene can match here, while Unity's GetSceneByName searches every loaded
        /// scene.
        /// </summary>
        public static Scene GetSceneByName(string name) { return Engine.activeScene.name == name ? Engine.activeScene : new Scene(); }
        // completes at the end of this frame
        public static void LoadScene(string sceneName) { Engine.QueueLoad(sceneName, false); }
        // completes in a later frame; null for an unknown scene
        public static AsyncOperation LoadSceneAsync(string sceneName) { return Engine.QueueLoad(sceneName, true); }
    }
}

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal readonly string sceneName;
        internal readonly int requestFrame;
        internal readonly bool async;
        bool done;
        internal AsyncOperation(string sceneName, int requestFrame, bool async) { this.sceneName = sceneName; this.requestFrame = requestFrame; this.async = async; }
        internal void Complete() { done = true; }

        public bool isDone { get { return done; } }
    }
}
