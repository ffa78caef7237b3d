/// <summary>
/// Worker states; MoveToCollect, being zero, is the default value.
/// </summary>
public enum WorkerState
{
	MoveToCollect,
	Wait,
	Collect,
	MoveToSubmit,
	Submit,
	Submit2
}
