using System;
using UnityEngine;

/// <summary>
/// A factory of a world's factory line, built for coins.
/// </summary>
public class Factory : MonoBehaviour
{
    public FactoryBuildInfo info;

    public void BuildByCoin()
    {
        throw new NotImplementedException();
    }
}

public class FactoryBuildInfo
{
    public bool isLock;
    public double coinCreate;
}

public class Factory_Line : MonoBehaviour
{
    public void CheckCreateFactory()
    {
        throw new NotImplementedException();
    }
}

public class Product_Nugget
{
}
