using System;
using UnityEngine;

/// <summary>
/// String helpers that do not throw.
/// </summary>
public class StringUtility
{
    //格式错误时返回格式串本身
    public static string SafeFormat(string _format, params object[] _args)
    {
        try
        {
            return string.Format(_format, _args);
        }
        catch (FormatException e)
        {
            Debug.LogError(e.Message);
            return _format;
        }
    }
}
