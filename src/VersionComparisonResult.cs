/// <summary>
/// Version comparison outcome, valued minus one, zero or one like integer comparisons.
/// </summary>
public enum VersionComparisonResult
{
    Lesser = -1, Equal = 0, Greater = 1
}
