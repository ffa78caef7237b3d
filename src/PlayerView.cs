using UnityEngine;

/// <summary>
/// The player's model in the world, spawned from Prefabs/Player/Player.
/// </summary>
public class PlayerView : MonoBehaviour
{
    private const float MOVE_SPEED = 9.75f;

    public Transform cameraPoint;
    public Transform playerCarCamera;
    public Transform carGetOffPoint;
    public Transform carGetOnPoint;
    public CarCollectCtrl carCollectCtrl;
    public PlayerViewInfo info = new PlayerViewInfo();

    private GameObject model;
    private Vector2 moveDir;

    private void Awake()
    {
        cameraPoint = transform.Find("CameraPoint");
        playerCarCamera = transform.Find("CameraPoint/PlayerCarCamera");
        carGetOffPoint = transform.Find("CarGetOffPoint");
        carGetOnPoint = transform.Find("CarGetOnPoint");
        carCollectCtrl = GetComponentInChildren<CarCollectCtrl>();
        model = transform.Find("Model").gameObject;
        RefreshSpeed();
    }

    /// <summary>
    /// Walks in the last drag direction until StopMove.
    /// </summary>
    private void Update()
    {
        transform.position += new Vector3(moveDir.x, 0f, moveDir.y) * (info.moveSpeed * Time.deltaTime);
    }

    public void ModelVisible(bool visible) { model.SetActive(visible); }

    /// <summary>
    /// Forgets the collect area the player stands in, so it has to be entered again.
    /// </summary>
    public void ResetTrigger() { carCollectCtrl.collectFloor = null; }
    public void StopMove() { moveDir = Vector2.zero; }
    public void UpdateDir(Vector2 dir) { moveDir = dir.normalized; }

    /// <summary>
    /// The player's model is hidden while he drives the car.
    /// </summary>
    public void ChangeMachine(PlayerMode mode)
    {
        StopMove();
        ModelVisible(mode == PlayerMode.Human);
    }

    public void InitPos()
    {
        StopMove();
        transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// The speed boost of the ads doubles the walking speed while it lasts.
    /// </summary>
    public void RefreshSpeed() { info.moveSpeed = ADMgr.Instance.speedInUse ? MOVE_SPEED * 2f : MOVE_SPEED; }

    /// <summary>
    /// True when the collected men, manSpace each, fill the player's capacity.
    /// </summary>
    public bool CheckCapcity() { return carCollectCtrl.transform.childCount * info.manSpace >= PlayerMgr.Instance.GetPlayerCapacity(); }
    public bool CheckCollect() { return carCollectCtrl.collectFloor != null; }
}

public class PlayerViewInfo
{
    /// <summary>
    /// The capacity one collected man takes.
    /// </summary>
    public int manSpace = 1;
    public float moveSpeed;
}

/// <summary>
/// The car's collecting part, under the player's view; collected men are stacked on its transform.
/// </summary>
public class CarCollectCtrl : MonoBehaviour
{
    private const float ITEM_SPACE = 0.5f;

    /// <summary>
    /// The collect area that the trigger is in; null when none.
    /// </summary>
    public GameObject collectFloor;

    private void Awake()
    {
        TriggerProxy trigger = GetComponent<TriggerProxy>();
        trigger.EnterAction = go => collectFloor = go;
        trigger.ExitAction = go => collectFloor = null;
    }

    public GameObject CheckCollectFloor() { return collectFloor; }
    public Vector3 GetCollectPos(int count) { return transform.position + Vector3.up * (count * ITEM_SPACE); }
}

public enum TeamType
{
    Person,
    Golden,
}

public class UIManager : Singleton<UIManager>
{
    public void PushPanel(EnumModule.UIPanelType panel, bool show) { Debug.Log("[UIManager] PushPanel " + panel + " " + show); }
}

public static class EnumModule
{
    public enum UIPanelType
    {
        PanelGameController,
    }
}
