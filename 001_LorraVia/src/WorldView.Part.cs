using System;
using UnityEngine;

public partial class WorldView
{
    public void ADOnClickUnLock()
    {
        throw new NotImplementedException();
    }

    public void EnableParkUI(bool enable)
    {
        throw new NotImplementedException();
    }

    public void GetOnCar(GameObject forklift, int position, bool b)
    {
        throw new NotImplementedException();
    }
}
