using System;
using UnityEngine;

/// <summary>
/// 调试日志, to the engine's log.
/// </summary>
public static class GameDebug
{
    /// <summary>
    /// NONE is not written.
    /// </summary>
    public enum LogLevel
    {
        NONE,
        INFO,
        WARNING,
        ERROR,
    }

    public enum Color
    {
        red,
        green,
        blue,
        yellow,
        white,
    }

    public static void LogWithFormat(LogLevel level, string format, params object[] args)
    {
        string msg = string.Format(format, args);
        switch (level)
        {
            case LogLevel.INFO:
                Debug.Log(msg);
                break;
            case LogLevel.WARNING:
                Debug.LogWarning(msg);
                break;
            case LogLevel.ERROR:
                Debug.LogError(msg);
                break;
        }
    }

    /// <summary>
    /// Written with the colour's rich-text tag.
    /// </summary>
    public static void LogWithFormat(Color color, string format, params object[] args)
    {
        Debug.Log(string.Format("<color={0}>{1}</color>", color, string.Format(format, args)));
    }

    /// <summary>
    /// A false condition is logged as an error; the game goes on.
    /// </summary>
    public static void Assert(bool condition, string format, params object[] args)
    {
        if (!condition)
        {
            Debug.LogError("Assert failed: " + string.Format(format, args));
        }
    }

    public static void LogException(Exception e)
    {
        Debug.LogException(e);
    }
}
