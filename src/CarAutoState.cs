/// <summary>
/// Lists three car states: moving to collect, moving to submit, and submitting.
/// </summary>
public enum CarAutoState
{
    MoveToCollect,
    MoveToSubmit,
    Submit
}
