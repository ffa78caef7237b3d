using System;
using UnityEngine;

/// <summary>
/// The player's model in the world, spawned from Prefabs/Player/Player.
/// </summary>
public class PlayerView : MonoBehaviour
{
    public Transform cameraPoint;
    public Transform playerCarCamera;
    public Transform carGetOffPoint;
    public Transform carGetOnPoint;
    public CarCollectCtrl carCollectCtrl;
    public PlayerViewInfo info = new PlayerViewInfo();

    public void ModelVisible(bool visible) { throw new NotImplementedException(); }
    public void ResetTrigger() { throw new NotImplementedException(); }
    public void StopMove() { throw new NotImplementedException(); }
    public void UpdateDir(Vector2 dir) { throw new NotImplementedException(); }
    public void ChangeMachine(PlayerMode mode) { throw new NotImplementedException(); }
    public void InitPos() { throw new NotImplementedException(); }
    public void RefreshSpeed() { throw new NotImplementedException(); }
    public bool CheckCapcity() { throw new NotImplementedException(); }
    public bool CheckCollect() { throw new NotImplementedException(); }
}

public class PlayerViewInfo
{
    public int manSpace;
}

/// <summary>
/// The car's collecting part, under the player's view.
/// </summary>
public class CarCollectCtrl : MonoBehaviour
{
    public GameObject CheckCollectFloor() { throw new NotImplementedException(); }
    public Vector3 GetCollectPos(int count) { throw new NotImplementedException(); }
}

public enum TeamType
{
    Person,
    Golden,
}

public class UIManager : Singleton<UIManager>
{
    public void PushPanel(EnumModule.UIPanelType panel, bool show) { throw new NotImplementedException(); }
}

public static class EnumModule
{
    public enum UIPanelType
    {
        PanelGameController,
    }
}
