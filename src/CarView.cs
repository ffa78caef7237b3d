/*
 * Moves a car on the ground plane from drag input and puts it back at its starting spot on demand.
 * Awake caches the transform and two sign objects, and Start records the car's local start
 * position. StartMove stores the drag origin and turns moving on. Each Drag call then steps the
 * car at a fixed speed along the line from that origin to the current pointer, until StopMove
 * turns it off. InitData stops the car and restores the recorded position, so it gives the right
 * result only after Start has run.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The car, a component of the first child of GameMgr.CarObjectListRoot. Unity calls its Update
/// each frame; AutoUpdate is left to whatever drives the car.
/// </summary>
public class CarView : MonoBehaviour
{
    private GameObject itemGO;

    private PlayerInfo info;

    private Transform trans;

    private GameObject getOnSignL;

    private GameObject getOnSignR;

    private Image imgGetOnPercentL;

    private Image imgGetOnPercentR;

    private GameObject goldenOnSignL;

    private GameObject goldenOnSignR;

    private Image imgGoldenOnPercentL;

    private Image imgGoldenOnPercentR;

    private ParticleSystem getOnFXL;

    private ParticleSystem getOnFXR;

    private Transform createPoint;

    private Transform finishPoint;

    private Transform dropPoint;

    private Transform downPoint;

    private Transform camera;

    private CharacterController character;

    private TriggerProxy trigger;

    private Animator wheelAnim;

    private Animator drillAnim;

    private ParticleSystem digFX;

    private Transform mineRoot;

    private Transform saveRoot;

    private GameObject maxUI;

    private Transform showMineRoot;

    private Transform getOffPointL;

    private Transform getOffPointR;

    private List<GameObject> digList = new List<GameObject>();

    private List<MineFragProxy> fragList = new List<MineFragProxy>();

    /// <summary>
    /// Drag origin in screen space, stored as a Vector3 whose z is zero so it casts back to the
    /// same Vector2.
    /// </summary>
    private Vector3 startPos = Vector3.zero;

    private float startEulerY;

    private Coroutine delaySubmit;

    /// <summary>
    /// Local position captured in Start; InitData returns the car here, and before Start runs it is
    /// still zero.
    /// </summary>
    private Vector3 carStartPoint;

    private CarAutoState state;

    private Tweener autoRotateTweener;

    private bool isSubmitting;

    private ConveyorAnim conveyorAnim;

    private Transform moveRoot;

    private int curMoveIndex;

    private Transform followPoint;

    private Transform bodyRoot;

    private Transform drillRoot;

    private Transform wheelRoot;

    private bool isClear;

    private ParticleSystem goldFinishFX;

    /// <summary>
    /// Gate for Drag, set by StartMove and cleared by StopMove or InitData.
    /// </summary>
    private bool isMove;

    public bool isFinalSubmit { get; private set; }

    private void Awake()
    {
        // Caches the transform for all later moves and lookups.
        trans = transform;
        // Transform.Find returns null for a missing child, so the .gameObject access throws if the
        // prefab lacks either sign.
        getOnSignL = trans.Find("GetOnSignL").gameObject;
        getOnSignR = trans.Find("GetOnSignR").gameObject;
    }

    private void Start()
    {
        // Local, not world, position, so a restore stays correct if the parent has moved; Move
        // itself changes world position.
        carStartPoint = trans.localPosition;
    }

    public void RefreshGoldenUI()
    {
    }

    public void RefreshModel()
    {
    }

    public void Reset()
    {
    }

    private void RefreshMine()
    {
    }

    private void CheckStop()
    {
    }

    private void OnEnter(GameObject obj)
    {
    }

    private void OnExit(GameObject obj)
    {
    }

    private void RefreshDrillAnim()
    {
    }

    private void RefreshGetOn(float percent, bool isGolden)
    {
    }

    public Transform GetPlayer()
    {
        return null;
    }

    public void Update()
    {
    }

    public void AutoUpdate()
    {
    }

    public void StartMove(Vector2 pos)
    {
        // Called at drag start so later Drag calls measure from this point.
        startPos = pos;
        isMove = true;
    }

    /// <summary>
    /// Drives one frame at CAR_MOVE_SPEED towards dir, a screen direction (x right, y forward).
    /// </summary>
    public void Move(Vector2 dir)
    {
        // Only the direction counts, not the drag length: (3,4) normalizes to (0.6,0.8), and with
        // speed times deltaTime at 0.1 the car gains (0.06, 0, 0.08). A zero vector normalizes to
        // zero, so the car stays still.
        dir = dir.normalized * (PlayerInfo.CAR_MOVE_SPEED * Time.deltaTime);
        // Screen y maps to world z, and height is left unchanged.
        trans.position += new Vector3(dir.x, 0f, dir.y);
    }

    public float ResetAngle(float angle)
    {
        return 0f;
    }

    public void StopMove()
    {
        isMove = false;
    }

    public void SetGetOn(bool enable, bool isGoldenOn)
    {
    }

    public void EnableGolden(bool enable)
    {
    }

    public Transform GetCameraPoint()
    {
        return null;
    }

    public Transform GetCarCamera()
    {
        return null;
    }

    public void FinishDig(GameObject go)
    {
    }

    private void CreateMine()
    {
    }

    public Transform GetCarGetOffPoint()
    {
        return null;
    }

    public void MoveToStart()
    {
    }

    public void EnableAuto(bool enable)
    {
    }

    private void StartAuto()
    {
    }

    private void NextMove()
    {
    }

    private void MoveToSubmitPoint()
    {
    }

    public void SwitchState(CarAutoState _state)
    {
    }

    public void RemoveDigFrag(MineFragProxy frag)
    {
    }

    public Transform GetCarGetOnPoint()
    {
        return null;
    }

    private bool CheckGetOnIsLeft()
    {
        return false;
    }

    /// <summary>
    /// Shows or hides the get-on signs beside the car.
    /// </summary>
    public void SetCountCar(bool enable = false)
    {
        // Both sides always share one state; Awake must already have run or these fields are null.
        getOnSignL.SetActive(enable);
        getOnSignR.SetActive(enable);
    }

    /// <summary>
    /// Stops the car and puts it back where it started.
    /// </summary>
    public void InitData()
    {
        // Clears isMove first so a drag still in progress cannot move the car again after the
        // reset.
        StopMove();
        trans.localPosition = carStartPoint;
    }

    /// <summary>
    /// Steers the car from the point where the drag started towards pos.
    /// </summary>
    public void Drag(Vector2 pos)
    {
        // Outside a StartMove/StopMove span, drag input is ignored.
        if (isMove)
            Move(pos - (Vector2)startPos);
    }

    /// <summary>
    /// The car digs by itself while the auto-drive boost of the ads lasts.
    /// </summary>
    public bool CheckAutoDig()
    {
        // Reads the flag on each call, so a change takes effect at once.
        return ADMgr.Instance.autoMechInUse;
    }
}
