using UnityEngine;

/// <summary>
/// The game's logger.
/// </summary>
public class Debugger
{
    public static void Log(string _msg)
    {
        Debug.Log(_msg);
    }

    public static void LogWarning(string _msg)
    {
        Debug.LogWarning(_msg);
    }
}
