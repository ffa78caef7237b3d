using UnityEngine;


/// <summary>
/// DragCtrl is 0; members run in listed order, SpeedUp being 5.
/// </summary>
public enum TutorialType
{
    DragCtrl,   //拖放摇杆
    UnlockNest,//解锁巢穴
    PickUpEgg, //鸡蛋
    ToSale,   //前往出售
    ToGYM,    //前往健身房
    SpeedUp   //加速
}
