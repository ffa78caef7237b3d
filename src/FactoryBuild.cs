using UnityEngine;

/// <summary>
/// A factory of a world's factory line, built for coins.
/// </summary>
public class Factory : MonoBehaviour
{
    public FactoryBuildInfo info;

    public void BuildByCoin()
    {
        MyRoleMgr.instance.roleMoneyCoin += -info.coinCreate;
        info.line.isUnLock = true;
        info.world.Save();
        Debug.Log("[Factory] world " + info.world.id + " " + transform.parent.name + " built for " + info.coinCreate);
    }
}

/// <summary>
/// A factory's cost and its line's state in the world (WorldInfo.Load binds them).
/// </summary>
public class FactoryBuildInfo
{
    public double coinCreate;
    public FactoryLineInfo line;
    public WorldInfo world;

    public bool isLock
    {
        get { return !line.isUnLock; }
    }
}

public class Factory_Line : MonoBehaviour
{
    public bool canCreate;

    /// <summary>
    /// The line's factory can be created while it is locked and the balance covers its cost.
    /// </summary>
    public void CheckCreateFactory()
    {
        FactoryBuildInfo info = GetComponentInChildren<Factory>().info;
        canCreate = info.isLock && MyRoleMgr.instance.roleMoneyCoin >= info.coinCreate;
    }
}

public class Product_Nugget : MonoBehaviour
{
}
