/*
 * Static logging helpers in which Log and the other channel methods have empty bodies, so
 * BattleLog and StackTrace, which forward to Log, print nothing. Only LogError records anything:
 * it keeps the last 200 entries in logList and writes a red, timestamped line to the Unity
 * console.
 */
using System.Diagnostics;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class OutLog
{
    static List<string> logList = new List<string>();
    static Vector2 scrollPosition = Vector2.zero;
    bool showLog;
    public static void PlotLog(params object[] args)
    {
    }

    public static void SkillPlayLog(params object[] args)
    {
    }


	public static void BattleLog(params object[] args)
	{
		Log(args);
	}

    public static void BattleAiLog(params object[] args)
    {
    }

    public static void BattleActionLog(params object[] args)
    {
    }

    public static void BattleTimeLog(params object[] args)
    {
    }

    public static void Log(params object[] args)
    {
    }

    public static void LogError(string message, string stackTrace)
    {
        // Joins the message and stack trace, with a label between them, into one argument.
        LogError(string.Format("{0}堆栈信息：{1}", message, stackTrace));
    }

    public static void LogError(params object[] args)
    {
        string str = string.Empty;
        // Each argument is followed by a comma, so LogError("a", 3) yields "a,3,".
        args.ForEach(value => { str += value + ","; });
        logList.Add(str);
        // Adding the 201st entry drops the oldest one, which caps the list at 200.
        if (logList.Count > 200)
        {
            logList.RemoveAt(0);
        }
        scrollPosition.y = 9999;
        UnityEngine.Debug.Log(string.Format("<color='red'>Log {0}</color>", TimerUtils.GetNowTimer() + " " + str));
    }

    public static void StackTrace(string title)
    {
        StackTrace myTrace = new StackTrace();
        string str = title + "\n";
        foreach (StackFrame frame in myTrace.GetFrames())
        {
            MethodBase method = frame.GetMethod();
            // Frames of a method named LogStack are left out, and each kept frame becomes a
            // Type::Method line.
            if (method.Name.Equals("LogStack")) continue;
            str += string.Format("{0}::{1}", method.ReflectedType != null ? method.ReflectedType.Name : string.Empty, method.Name) + "\n";
        }
        myTrace.GetFrames().ForEach(
            frame =>
            {
                MethodBase method = frame.GetMethod();
                if (!method.Name.Equals("LogStack"))
                    str += string.Format("{0}::{1}", method.ReflectedType != null ? method.ReflectedType.Name : string.Empty, method.Name) + "\n";
            });
        Log(str);
    }

}
