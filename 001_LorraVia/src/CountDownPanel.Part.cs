using System;

public partial class CountDownPanel
{
    private void GoldenStart(int time) { throw new NotImplementedException(); }
}
