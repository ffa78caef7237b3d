using System.Collections.Generic;

public class MsgMgr : Singleton<MsgMgr>
{
    private Dictionary<MsgType, string> msgDic;
    /// <summary>
    /// Exposes the dictionary itself, so callers can change its entries.
    /// </summary>
    public Dictionary<MsgType, string> MsgDic => msgDic;

    public void Init()
    {
    }


    private void InitDic()
    {
    }
}
