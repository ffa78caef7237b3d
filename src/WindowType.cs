/// <summary>
/// Window categories; Normal is zero, so it is the default.
/// </summary>
public enum WindowType
{
	Normal,
	Modal,
	Tips,
	System
}
