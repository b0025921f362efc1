/// <summary>
/// The game's shared enums, constants and types.
/// </summary>
public class GameDefine
{
    //载具关卡特效
    public enum E_VehicleEffectType
    {
        E_Smoke,
        E_Fire,
        E_Fail,
        E_Victory,
    }
}
