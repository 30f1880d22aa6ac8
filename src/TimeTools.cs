/*
 * Formats durations as zero-padded clock strings and compares dates by calendar day. Each
 * formatter gives a field below 10 a leading zero and joins the fields with colons. The leading
 * field has no cap, so longer spans widen it instead of rolling over. IsSameDay compares year,
 * month and day only, ignoring the time of day.
 */
using System.Text;
using System;

public class TimeTools
{
    public TimeTools()
    {
    }

    /// <summary>
    /// 得到以分钟为单位的时间字符串。单位是秒（小于60*60）
    /// 实例：30 （30秒）
    /// 返回：00：30
    /// </summary>
    /// <param name="seconds">秒数</param>
    public static string GetMinuteTimeStr(int seconds)
    {
        // Returns an empty string from one hour up: 3600 gives an empty string, 3599 gives "59:59"
        // and 75 gives "01:15".
        if (seconds >= 60 * 60)
        {
            return string.Empty;
        }

        int minute = seconds / 60;
        int second = seconds % 60;
        StringBuilder sb = new StringBuilder();
        if (minute < 10)
        {
            sb.AppendFormat("0{0}", minute);
        }
        else
        {
            sb.Append(minute.ToString());
        }

        if (second < 10)
        {
            sb.AppendFormat(":0{0}", second);
        }
        else
        {
            sb.Append(":" + second);
        }

        return sb.ToString();
    }

    /// <summary>
    /// 得到以分钟为单位的时间字符串。
    /// 实例：30 （30秒）
    /// 返回：00：30
    /// </summary>
    /// <param name="ts">时间间隔</param>
    public static string GetMinuteStrByTs(TimeSpan ts)
    {
        // TotalMinutes includes whole hours, so 1 h 5 min 7 s gives "65:07" rather than "05:07".
        int minute = (int) ts.TotalMinutes;
        int second = ts.Seconds;
        StringBuilder sb = new StringBuilder();
        if (minute < 10)
        {
            sb.AppendFormat("0{0}", minute);
        }
        else
        {
            sb.Append(minute.ToString());
        }

        if (second < 10)
        {
            sb.AppendFormat(":0{0}", second);
        }
        else
        {
            sb.Append(":" + second);
        }

        return sb.ToString();
    }

    public static string GetHourStrByTs(TimeSpan ts)
    {
        // TotalHours includes whole days, so 1 day 2 h 3 min 4 s gives "26:03:04".
        int hour = (int) ts.TotalHours;
        int minute = ts.Minutes;
        int second = ts.Seconds;

        StringBuilder sb = new StringBuilder();
        if (hour < 10)
        {
            sb.AppendFormat("0{0}", hour);
        }
        else
        {
            sb.Append(hour.ToString());
        }

        if (minute < 10)
        {
            sb.AppendFormat(":0{0}", minute);
        }
        else
        {
            sb.Append(":" + minute.ToString());
        }

        if (second < 10)
        {
            sb.AppendFormat(":0{0}", second);
        }
        else
        {
            sb.Append(":" + second.ToString());
        }

        return sb.ToString();
    }

    /// <summary>
    /// 检查两个时间是否为同一天
    /// </summary>
    /// <param name="t1"></param>
    /// <param name="t2"></param>
    public static bool IsSameDay(DateTime t1, DateTime t2)
    {
        return t1.Year == t2.Year && t1.Month == t2.Month && t1.Day == t2.Day;
    }
}
