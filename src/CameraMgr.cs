/*
 * Singleton camera controller that exposes the main camera and keeps separate offsets and default
 * heights for following a man or a car.
 */
using com.ootii.Messages;
using UnityEngine;

public class CameraMgr : Singleton<CameraMgr>
{
	private Vector3 manOffset;
	private bool canFollow;
	private Vector3 velocity;
	private float smoothTime;
	private Vector3 defaultEuler;
	private Vector3 carOffset;
	private float defaultManY;
	private float defaultCarY;

	/// <summary>
	/// Only CameraMgr can assign mainCamera; other code can only read it.
	/// </summary>
	public Camera mainCamera { get; private set; }

	public void Init()
	{
	}

	public void Clear()
	{
	}

	private void InitMsg()
	{
	}

	private void ClearMsg()
	{
	}

	private void CameraChange(object[] _objs)
	{
	}

	public void LateUpdate()
	{
	}
}
