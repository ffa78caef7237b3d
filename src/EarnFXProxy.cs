/*
 * Unity UI component that holds two Text labels and two GameObjects, with a public SetText method
 * that takes a cash gain and a coin gain; Unity calls Awake once when the component first loads.
 */
using Il2CppDummyDll;
using UnityEngine;
using UnityEngine.UI;

[Token(Token = "0x20000AF")]
public class EarnFXProxy : MonoBehaviour
{
	[Token(Token = "0x6000610")]
	[Address(RVA = "0x13F7254", Offset = "0x13F7254", VA = "0x13F7254")]
	private void Awake()
	{
	}

	[Token(Token = "0x6000611")]
	[Address(RVA = "0x13F740C", Offset = "0x13F740C", VA = "0x13F740C")]
	public void SetText(double cashGain, double coinGain)
	{
	}

	[Token(Token = "0x4000476")]
	[FieldOffset(Offset = "0xC")]
	private Text txtCash;

	[Token(Token = "0x4000477")]
	[FieldOffset(Offset = "0x10")]
	private Text txtCoin;

	[Token(Token = "0x4000478")]
	[FieldOffset(Offset = "0x14")]
	private GameObject plusGO1;

	[Token(Token = "0x4000479")]
	[FieldOffset(Offset = "0x18")]
	private GameObject plusGO2;
}
