/*
 * Unity component that keeps circle data (an angle, a center point, a radius, a speed and an int
 * direction) alongside a RectTransform and a TrailRenderer. Unity calls Awake once on first load,
 * OnEnable and OnDisable each time the object is switched on or off, and Update every frame while
 * it is enabled.
 */
using Il2CppDummyDll;
using UnityEngine;

[Token(Token = "0x20000B0")]
public class FingerGuideProxy : MonoBehaviour
{
	[Token(Token = "0x6000613")]
	[Address(RVA = "0x1400CDC", Offset = "0x1400CDC", VA = "0x1400CDC")]
	private void Awake()
	{
	}

	[Token(Token = "0x6000614")]
	[Address(RVA = "0x1400DCC", Offset = "0x1400DCC", VA = "0x1400DCC")]
	private void OnEnable()
	{
	}

	[Token(Token = "0x6000615")]
	[Address(RVA = "0x1400E38", Offset = "0x1400E38", VA = "0x1400E38")]
	private void OnDisable()
	{
	}

	[Token(Token = "0x6000616")]
	[Address(RVA = "0x1400E80", Offset = "0x1400E80", VA = "0x1400E80")]
	private void Update()
	{
	}

	[Token(Token = "0x6000617")]
	[Address(RVA = "0x1400F9C", Offset = "0x1400F9C", VA = "0x1400F9C")]
	private Vector2 GetCirclePoint(float angle, Vector2 centerPos)
	{
		return default(Vector2);
	}

	[Token(Token = "0x400047A")]
	[FieldOffset(Offset = "0xC")]
	public float speed;

	[Token(Token = "0x400047B")]
	[FieldOffset(Offset = "0x10")]
	private RectTransform teachRT;

	[Token(Token = "0x400047C")]
	[FieldOffset(Offset = "0x14")]
	public float radius;

	[Token(Token = "0x400047D")]
	[FieldOffset(Offset = "0x18")]
	private float curAngle;

	[Token(Token = "0x400047E")]
	[FieldOffset(Offset = "0x1C")]
	private Vector2 circleCenter;

	[Token(Token = "0x400047F")]
	[FieldOffset(Offset = "0x24")]
	private TrailRenderer trailRenderer;

	[Token(Token = "0x4000480")]
	[FieldOffset(Offset = "0x28")]
	private int dir;
}
