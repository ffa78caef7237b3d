public partial class CountDownPanel
{
    /// <summary>
    /// Shows the golden counter with the seconds left.
    /// </summary>
    private void GoldenStart(int time)
    {
        goldenCount.SetActive(true);
        txtGolden.text = time.ToString();
    }
}
