/*
 * Unity component with one public method, FlyTo, which takes start and target Transforms, a
 * FloorView and an Action<FloorView> callback.
 */
using System;
using Il2CppDummyDll;
using DG.Tweening;
using UnityEngine;

[Token(Token = "0x20000B1")]
public class FlyItemProxy : MonoBehaviour
{
	[Token(Token = "0x6000619")]
	[Address(RVA = "0x1406128", Offset = "0x1406128", VA = "0x1406128")]
	public void FlyTo(Transform startPoint, Transform targetPoint, FloorView offsetFloor, Action<FloorView> finishAction)
	{
	}
}
