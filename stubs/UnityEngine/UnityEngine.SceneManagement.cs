// Stands in for UnityEngine.SceneManagement: there are no scenes to switch; the async
// load rises 0.3 a frame to 0.9, holds there while activation is not allowed, then finishes a frame later.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        private static readonly List<AsyncOperation> loading = new List<AsyncOperation>();

        public static void LoadScene(string sceneName)
        {
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation();
            loading.Add(op);
            return op;
        }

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
                    loading.Remove(op);
                }
            }
        }
    }
}
