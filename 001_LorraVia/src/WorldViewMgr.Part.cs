using System;

public partial class WorldViewMgr
{
    private void ClearMsg()
    {
        throw new NotImplementedException();
    }
}
