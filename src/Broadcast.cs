/*
 * Declares a callback type that takes any number of untyped arguments.
 */
using UnityEngine;


public delegate void BroadcastCallBack(params object[] _objs);
