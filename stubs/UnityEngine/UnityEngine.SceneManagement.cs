// Stands in for UnityEngine.SceneManagement: scene loads only record the active scene name; the async
// load rises 0.3 a frame to 0.9, holds there while activation is not allowed, then finishes a frame later.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        private const string FirstScene = "Main";
        private static readonly List<AsyncOperation> loading = new List<AsyncOperation>();
        private static string active = FirstScene;

        public static void LoadScene(string sceneName)
        {
            active = sceneName;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation { sceneName = sceneName };
            loading.Add(op);
            return op;
        }

        public static Scene GetActiveScene() => new Scene { name = active };

        internal static void Step()
        {
            foreach (AsyncOperation op in loading.ToArray())
            {
                if (op.progress < 0.9f)
                    op.progress = Mathf.Min(0.9f, op.progress + 0.3f);
                else if (op.allowSceneActivation)
                {
                    op.progress = 1f;
                    op.isDone = true;
                    active = op.sceneName;
                    loading.Remove(op);
                }
            }
        }
    }
}
