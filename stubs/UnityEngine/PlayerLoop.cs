// Stands in for the Unity player loop, the host-facing part of the engine: the live objects, the
// frame (Start, Update, coroutines, tweens, LateUpdate), the life cycle calls and quitting.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using DG.Tweening;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static double clock;

        // The live root GameObjects, in creation order.
        public static List<GameObject> Roots
        {
            get
            {
                var roots = new List<GameObject>();
                foreach (GameObject go in objects)
                {
                    if (go.transform.parentT is null)
                        roots.Add(go);
                }
                return roots;
            }
        }

        public static void Frame(float deltaTime)
        {
            Time.frameCount++;
            // deltaTime is used exactly as the host passes it: there is no time scale and no cap
            // like Unity's Time.maximumDeltaTime.
            Time.deltaTime = deltaTime;
            clock += deltaTime;
            Time.time = (float)clock;
            SceneManager.Step();
            var live = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
            {
                foreach (Component c in go.components)
                {
                    if (c is MonoBehaviour mb)
                        live.Add(mb);
                }
            }
            foreach (MonoBehaviour mb in live)
            {
                if (Running(mb) && !mb.started)
                {
                    mb.started = true;
                    if (Call(mb, "Start") is IEnumerator routine)
                        StartCoroutine(mb, routine);
                }
            }
            // No FixedUpdate is sent here, unlike Unity, which calls it on its fixed time step.
            foreach (MonoBehaviour mb in live)
            {
                if (Running(mb) && mb.started)
                    Call(mb, "Update");
            }
            RunCoroutines();
            DOTween.Step(deltaTime);
            foreach (MonoBehaviour mb in live)
            {
                if (Running(mb) && mb.started)
                    Call(mb, "LateUpdate");
            }
            Input.EndFrame();
        }

        // Writes PlayerPrefs, as Unity does when the application quits.
        public static void Quit()
        {
            // No OnApplicationQuit, OnDisable or OnDestroy reaches the behaviours here, unlike
            // Unity, which sends them when the application quits.
            PlayerPrefs.Save();
        }

        private static bool Running(MonoBehaviour mb) => !mb.destroyed && mb.enabledCalled;

        // Awake once, then OnEnable when enabled; the caller has checked that the object is live and active.
        internal static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            if (mb.enabled && !mb.enabledCalled && !mb.destroyed && mb.gameObject.activeInHierarchy)
            {
                mb.enabledCalled = true;
                Call(mb, "OnEnable");
            }
        }

        // The object went inactive or is being destroyed: OnDisable, and its coroutines stop.
        internal static void Sleep(MonoBehaviour mb)
        {
            if (mb.enabledCalled)
            {
                mb.enabledCalled = false;
                Call(mb, "OnDisable");
            }
            StopCoroutines(mb, c => true);
        }

        internal static object Call(MonoBehaviour mb, string method)
        {
            MethodInfo m = FindMethod(mb.GetType(), method);
            if (m == null)
                return null;
            try
            {
                return m.Invoke(mb, null);
            }
            catch (TargetInvocationException e)
            {
                Report(mb.GetType().Name + "." + method, e.InnerException ?? e);
            }
            return null;
        }

        // A parameterless instance method, public or not, looked up from the most derived type down.
        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found))
                return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            methods[(type, name)] = found;
            return found;
        }

        internal static void Report(string where, Exception e)
        {
            // Only the first frame of the stack trace is logged; Unity logs the whole trace with
            // the exception.
            string stack = e.StackTrace ?? "";
            int end = stack.IndexOf('\n');
            string first = (end < 0 ? stack : stack.Substring(0, end)).Trim();
            Debug.LogError(where + ": " + e.GetType().Name + ": " + e.Message + (first.Length > 0 ? " (" + first + ")" : ""));
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null)
                throw new NullReferenceException("StartCoroutine: routine is null");
            if (owner.destroyed || !owner.gameObject.isLive || !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, routine = routine };
            co.stack.Push(routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> which)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (ReferenceEquals(co.owner, owner) && which(co))
                    Finish(co);
            }
        }

        private static void Finish(Coroutine co)
        {
            co.done = true;
            coroutines.Remove(co);
        }

        // Runs the coroutine up to its next yield and records what it waits for.
        private static void Step(Coroutine co)
        {
            co.lastFrame = Time.frameCount;
            co.waitFor = null;
            co.resumeAt = 0;
            while (!co.done)
            {
                IEnumerator top = co.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Report(co.owner.GetType().Name + " coroutine", e);
                    Finish(co);
                    return;
                }
                if (co.done)
                    return;
                if (!more)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0)
                    {
                        Finish(co);
                        return;
                    }
                    continue;
                }
                object yielded = top.Current;
                if (yielded is IEnumerator nested)
                {
                    co.stack.Push(nested);
                    continue;
                }
                if (yielded is WaitForSeconds wait)
                    co.resumeAt = clock + wait.seconds;
                else if (yielded is Coroutine || yielded is AsyncOperation)
                    co.waitFor = yielded;
                return;
            }
        }

        // Each coroutine steps at most once a frame; passes repeat so that one waiting for a coroutine
        // that finished later in the list resumes in the same frame.
        private static void RunCoroutines()
        {
            bool stepped = true;
            while (stepped)
            {
                stepped = false;
                foreach (Coroutine co in coroutines.ToArray())
                {
                    if (co.done || co.lastFrame == Time.frameCount || clock + 1e-6 < co.resumeAt
                        || (co.waitFor is Coroutine other && !other.done) || (co.waitFor is AsyncOperation op && !op.isDone))
                    {
                        continue;
                    }
                    Step(co);
                    stepped = true;
                }
            }
        }
    }
}
