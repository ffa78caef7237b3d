/*
 * Static helpers on a singleton component for coroutines. As shown, Coroutine returns null, and
 * the three StopCoroutineEx overloads (enumerator, handle or name) do nothing.
 */
using System.Collections;
using UnityEngine;

namespace LorraVia.Bundles.Internal {

    public class CoDelegator : SingletonMonoBehavior<CoDelegator> {

        public static Coroutine Coroutine(IEnumerator routine) {
            return null;
        }

        public static void StopCoroutineEx(IEnumerator routine)
        {
        }

        public static void StopCoroutineEx(Coroutine routine)
        {
        }

        public static void StopCoroutineEx(string _routine)
        {
        }
    }
}
