/*
 * Lets code without its own MonoBehaviour start and stop coroutines on one shared instance. This
 * matters because Unity stops a coroutine only on the behaviour that started it. The stop
 * overloads ignore null or empty arguments.
 */
using System.Collections;
using UnityEngine;
using LorraVia.Bundles.Internal;

public class CoDelegator : SingletonMonoBehavior<CoDelegator>
{
    public static Coroutine Coroutine(IEnumerator routine)
    {
        return Instance.StartCoroutine(routine);
    }

    public static void StopCoroutineEx(IEnumerator routine)
    {
        if (routine != null)
            Instance.StopCoroutine(routine);
    }

    public static void StopCoroutineEx(Coroutine routine)
    {
        if (routine != null)
            Instance.StopCoroutine(routine);
    }

    public static void StopCoroutineEx(string _routine)
    {
        if (!string.IsNullOrEmpty(_routine))
            Instance.StopCoroutine(_routine);
    }
}
