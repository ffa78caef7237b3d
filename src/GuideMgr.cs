/// <summary>
/// Keeps a singleton's guide state: whether a guide is active and the current step index. Each
/// property setter updates its cached field and saves the value under a fixed key. Init loads both
/// saved values into the fields, so getters return false and 0 until Init runs. HasFlow and
/// GetCurStep expose the cached values.
/// </summary>
public class GuideMgr : Singleton<GuideMgr>
{
    private const string IS_GUIDE = "IS_GUIDE";
    private bool m_isGuide;
    
    private const string GUIDE_INDEX = "GUIDE_INDEX";
    private int m_guideIndex;
    
    private const string IS_FIRST_DIG = "IS_FIRST_DIG";
    private bool m_isFirstDig;

    public bool IsGuide
    {
        get {return m_isGuide;}
        set {m_isGuide = value; PlayerPrefsUtil.instance.SetBool(IS_GUIDE, value);}
    }

    public int GuideIndex
    {
        get {return m_guideIndex;}
        // The index is saved through SaveTool_Plain, not PlayerPrefsUtil like IsGuide, so Init
        // must read each value from its own store.
        set {m_guideIndex = value; SaveTool_Plain.SetInt(GUIDE_INDEX, value);}
    }

    public bool IsFirstDig
    {
        get {return default;}
        private set {}
    }
    
    public void Init()
    {
        // Init only reads the fields directly and never writes through the setters.
        m_isGuide = PlayerPrefsUtil.instance.GetBool(IS_GUIDE);
        m_guideIndex = SaveTool_Plain.GetInt(GUIDE_INDEX);
    }
    
    public void Clear()
    {
    }
    
    private void InitMsg()
    {
    }
    
    private void ClearMsg()
    {
    }
    
    private void CloseGuide(object[] _objs)
    {
    }
    
    private void UnlockCurAllLine(object[] _objs)
    {
    }
    
    private void GuideSubmitDig(object[] _objs)
    {
    }
    
    private void StartBattle(object[] _objs)
    {
    }
    
    public void NextGuide()
    {
    }
    
    private void SetGuide()
    {
    }

    public bool HasFlow()
    {
        return IsGuide;
    }

    public int GetCurStep()
    {
        return GuideIndex;
    }
}
