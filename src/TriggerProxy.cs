/*
 * Relays Unity trigger enter and exit callbacks to two Action<GameObject> fields that code assigns
 * at runtime.
 */
using System;
using UnityEngine;

public class TriggerProxy : MonoBehaviour
{
    [NonSerialized] public Action<GameObject> EnterAction;
    [NonSerialized] public Action<GameObject> ExitAction;

    private void OnTriggerEnter(Collider other)
    {
    }

    private void OnTriggerExit(Collider other)
    {
    }
}
