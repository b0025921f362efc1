using System.Collections.Generic;

/// <summary>
/// Small helpers over collections.
/// </summary>
public class Utility
{
    //随机取一个
    public static T RandomObject<T>(List<T> _list)
    {
        return _list[UnityEngine.Random.Range(0, _list.Count)];
    }
}
