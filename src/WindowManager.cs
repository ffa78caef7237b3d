using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens and closes windows by name. A window is made from its view "Windows/&lt;name&gt;" under
/// the UI root the first time it is needed; a view without a window class opens and closes as it
/// is.
/// </summary>
public class WindowManager : Singleton<WindowManager>
{
    private readonly Dictionary<string, GameObject> windows = new Dictionary<string, GameObject>();

    private Transform root;

    public void Init(Transform uiRoot)
    {
        root = uiRoot;
    }

    /// <summary>
    /// Makes the window and lets it listen without showing it.
    /// </summary>
    public GameObject CreateWindow(string name)
    {
        if (windows.TryGetValue(name, out GameObject go) && go != null)
            return go;
        GameObject prefab = Resources.Load<GameObject>("Windows/" + name);
        if (prefab == null)
        {
            Debug.LogError("[WindowManager] no view for window " + name);
            return null;
        }
        go = Object.Instantiate(prefab, root);
        go.name = name;
        windows[name] = go;
        IWindow window = go.GetComponent<IWindow>();
        if (window != null)
            window.Create();
        go.SetActive(false);
        return go;
    }

    public void OpenWindow(string name)
    {
        GameObject go = CreateWindow(name);
        if (go == null)
            return;
        Debug.Log("[WindowManager] open " + name);
        IWindow window = go.GetComponent<IWindow>();
        if (window != null)
            window.Open();
        else
            go.SetActive(true);
    }

    public void CloseWindow(string name)
    {
        if (!windows.TryGetValue(name, out GameObject go) || go == null || !go.activeSelf)
            return;
        Debug.Log("[WindowManager] close " + name);
        IWindow window = go.GetComponent<IWindow>();
        if (window != null)
            window.Close();
        else
            go.SetActive(false);
    }
}

/// <summary>
/// Opens a window by its WindowNames name through WindowManager; the plain views read no
/// arguments.
/// </summary>
public static class WindowMgr
{
    public static void Open(WindowNames name)
    {
        WindowManager.Instance.OpenWindow(name.ToString());
    }

    public static void Open(WindowNames name, object arg)
    {
        Open(name);
    }

    /// <summary>
    /// Opens the ad window with the message it sends once its ad has paid; onOpen runs once it is
    /// shown, onClose when it closes. The mask and the animation are the renderer's.
    /// </summary>
    public static void Open(WindowNames name, System.Action onOpen, System.Action onClose, bool mask, bool anim, EventEnum successMsg)
    {
        WindowWatchAD window = WindowManager.Instance.CreateWindow(name.ToString()).GetComponent<WindowWatchAD>();
        window.successMsg = successMsg;
        window.onClose = onClose;
        Open(name);
        onOpen();
    }
}

public enum WindowNames
{
    WindowMinBux,
    WindowUnlockRoom,
    WindowWatchAD,
    WindowAD,
}

public static class Logger
{
    public static void Warning(string msg)
    {
        Debug.LogWarning(msg);
    }
}

public class SoundEffectMgr : Singleton<SoundEffectMgr>
{
    public void PlayAudio(int id)
    {
        Debug.Log("[SoundEffectMgr] play " + (CommEnum.SoundEffectType)id);
    }
}

public static class CommEnum
{
    public enum SoundEffectType
    {
        ButtonClick,
    }
}
