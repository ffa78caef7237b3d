using System;

public partial class NoAdsMgr
{
    public bool CompareScoreAD(ComparerType type, int score) { throw new NotImplementedException(); }

    public bool InTimeTempAD() { throw new NotImplementedException(); }
}

public enum ComparerType
{
    Less,
}
