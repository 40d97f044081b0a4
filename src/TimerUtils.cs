/*
 * Formats durations and converts millisecond timestamps, taking TimerManager.serviceTime as the
 * current server time in milliseconds. Countdown helpers subtract it from an end time and pick a
 * clock format by the remaining length, and the DateTime conversions count milliseconds from the
 * Unix epoch converted to local time.
 */
using System;

public class TimerUtils {
    public TimerUtils() {
    }

    /// <summary>
    /// 取得当前服务器时间。精确到毫秒。
    /// </summary>
    /// <returns>严格的时分秒</returns>
    public static string GetNowTimer() {
		DateTime t = GetServerTime();
        // Each field is zero-padded, so 9:05:03 and 42 ms prints "09:05:03-042".
        return string.Format("{0}:{1}:{2}-{3}", t.Hour.ToString().PadLeft(2, '0'),
                                          t.Minute.ToString().PadLeft(2, '0'),
                                          t.Second.ToString().PadLeft(2, '0'),
                                          t.Millisecond.ToString().PadLeft(3, '0'));
    }

    public static string toTimeString(float time_seconds)
    {
        // The float is truncated to whole seconds first: 3725.9 gives "01:02:05".
        int hours = (int)time_seconds / 3600;
        int minutes = (int)time_seconds % 3600 / 60;
        int seconds = (int)time_seconds % 3600 % 60;
        return string.Format("{0:D2}:{1:D2}:{2:D2}", hours, minutes, seconds);
    }

    public static string ToTimeStringMS(float time_seconds) {
        // Minutes are not wrapped into hours, so 3725 gives "62:05".
        int minutes = (int)time_seconds / 60;
        int seconds = (int)time_seconds % 60;
        return string.Format("{0:D2}:{1:D2}", minutes, seconds);
    }

    public static string ToTimeStringHM(float time_seconds) {
        // Seconds are dropped: 3725 gives "01:02".
        int hours = (int)time_seconds / 3600;
        int minutes = (int)time_seconds % 3600 / 60;
        return string.Format("{0:D2}:{1:D2}", hours, minutes);
    }

    /// <summary>
    /// 倒计时
	/// 使用这个倒计时应该结束前马上再获取一次服务器时间，因为有可能会相差很大
    /// </summary>
    public static string timeDifference(long endTime) {
        return string.Format("{0:D2}", timeDifferenceInt(endTime));
    }

    public static int timeDifferenceInt(long endTime) {
        long differenceTime = endTime - TimerManager.serviceTime;
        // Integer division truncates toward zero: 2,500 ms left gives 2, and an end time already
        // passed gives a negative count.
        return (int)(differenceTime / 1000);
    }

    /// <summary>
    /// 获取服务器时间
    /// </summary>
    public static DateTime GetServerTime() {
        return ToDateTime(TimerManager.serviceTime);
    }

    /// <summary>
    /// 获取服务器时间 格式化
    /// </summary>
    public static string GetServerTimeString()
    {
        return GetServerTime().ToString("HH:mm:ss");
    }

    /// <summary>
    /// 返回时间
    /// </summary>
    public static DateTime ToDateTime(long time) {
        DateTime dt = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        // Appending four zeros multiplies milliseconds by 10,000 into 100-nanosecond ticks: 1500
        // gives 15,000,000 ticks, which is 1.5 seconds.
        long value = long.Parse(time + "0000");
        TimeSpan toNow = new TimeSpan(value);
        return dt.Add(toNow);
    }

    /// <summary>
    /// 把datetime转成 long
    /// </summary>
    public static long ToLongTime(DateTime times) {
        // Inverse of ToDateTime, counting milliseconds from the epoch converted to local time in
        // the same way.
        long longtime = (long)(times - new DateTime(1970, 1, 1, 0, 0, 0).ToLocalTime()).TotalMilliseconds;
        return longtime;
    }

    /// <summary>
    /// 获取时间戳
    /// </summary>
    public static long GetTimeStamp() {
        long timestamp = (long)(DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0).ToLocalTime()).TotalMilliseconds;
        return timestamp;
    }

    /// <summary>
    /// 获取服务器时间戳
    /// </summary>
    public static long GetServerTimeStamp() {
        return ToLongTime(GetServerTime());
    }

    /// <summary>
    /// 得到2个时间戳的时间
    /// </summary>
	/// <param name="timer">结束时间戳（毫秒）</param>
    internal static string GetTimeDifference(long timer, bool AlwayHaveHour = false)
    { 
        // Converts the remaining milliseconds to seconds: 90,000 gives 90, under an hour, so
        // "01:30"; 7,200,000 gives 7200 and "02:00" as hours and minutes. An end time already
        // passed also takes the minutes form.
        timer = (timer - TimerManager.serviceTime)/1000;
        if (AlwayHaveHour)
        {
            return toTimeString(timer);
        }
        else if (timer/3600 <= 0)
        {
            return ToTimeStringMS(timer);
        }
        else
        {
            return ToTimeStringHM(timer);
        }
    }
}
