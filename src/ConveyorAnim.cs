/*
 * Unity component that holds a MeshRenderer reference, two float fields and a bool flag, and
 * exposes SetAnim(bool) as its public switch; Unity calls Awake once when the component first
 * loads and Update once per frame while it is enabled.
 */
using Il2CppDummyDll;
using UnityEngine;

[Token(Token = "0x20000AE")]
public class ConveyorAnim : MonoBehaviour
{
	[Token(Token = "0x600060C")]
	[Address(RVA = "0x1452434", Offset = "0x1452434", VA = "0x1452434")]
	private void Awake()
	{
	}

	[Token(Token = "0x600060D")]
	[Address(RVA = "0x14524B8", Offset = "0x14524B8", VA = "0x14524B8")]
	private void Update()
	{
	}

	[Token(Token = "0x600060E")]
	[Address(RVA = "0x1452588", Offset = "0x1452588", VA = "0x1452588")]
	public void SetAnim(bool enable)
	{
	}

	[Token(Token = "0x4000472")]
	[FieldOffset(Offset = "0xC")]
	private float animSpeed;

	[Token(Token = "0x4000473")]
	[FieldOffset(Offset = "0x10")]
	private MeshRenderer meshRenderer;

	[Token(Token = "0x4000474")]
	[FieldOffset(Offset = "0x14")]
	private float value;

	[Token(Token = "0x4000475")]
	[FieldOffset(Offset = "0x18")]
	private bool canAnim;
}
