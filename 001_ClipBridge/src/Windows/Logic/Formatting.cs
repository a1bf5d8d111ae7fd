using System;
using System.Globalization;

namespace ClipBridge.Windows.Logic;

/// <summary>
/// Human-readable byte/speed/time strings. Byte units are explicit so '5 MB' can
/// never ride on a path still running KB/s math.
/// </summary>
public static class Formatting
{
    /// <summary>
    /// Index i into this table is capped at its last entry, so values past the largest unit stay in
    /// TB rather than running off the end.
    /// </summary>
    static readonly string[] Units = { "B", "KB", "MB", "GB", "TB" };

    public static string Bytes(long bytes)
    {
        // Negative sizes are clamped to zero so they print as "0 B" instead of a signed value.
        if (bytes < 0) bytes = 0;
        if (bytes < 1024)
        {
            return $"{bytes} B";
        }
        double v = bytes;
        int i = 0;
        // Divides down until the value is under 1024 or the largest unit is reached; 1536 bytes
        // ends at 1.5 with i = 1, giving "1.5 KB".
        while (v >= 1024 && i < Units.Length - 1)
        {
            v /= 1024;
            i++;
        }
        // Below 100 one decimal is kept ("1.5 KB"); from 100 up it is whole ("512 KB"). Invariant
        // culture keeps the dot separator whatever the user's locale.
        var formatted = v < 100 ? v.ToString("0.0", CultureInfo.InvariantCulture)
                                : v.ToString("0", CultureInfo.InvariantCulture);
        return $"{formatted} {Units[i]}";
    }

    /// <summary>Bytes/second; returns '—' when there is nothing to report.</summary>
    public static string Speed(long bytesPerSecond)
    {
        return bytesPerSecond <= 0 ? "—" : Bytes(bytesPerSecond) + "/s";
    }

    /// <summary>Remaining time as a duration; empty when it cannot be known.</summary>
    public static string Eta(long remainingBytes, long bytesPerSecond)
    {
        if (remainingBytes <= 0 || bytesPerSecond <= 0)
        {
            return "";
        }
        // Rounds up so a partial second still shows as one: 1500 bytes at 1000 B/s is 1.5 s, shown
        // as 2 s.
        return Duration((long)Math.Ceiling((double)remainingBytes / bytesPerSecond));
    }

    /// <summary>Seconds as a compact human duration, delegating to the Strings
    /// tables for whole hours, minutes and seconds.</summary>
    public static string Duration(long secs)
    {
        if (secs < 0) secs = 0;
        // From two days (172800 s) on, only whole hours are shown; the hour count is capped at
        // int.MaxValue so a huge input cannot overflow the cast.
        if (secs >= 172800) return Strings.DurationHours((int)Math.Min(int.MaxValue, secs / 3600));
        if (secs >= 3600)
        {
            int hours = (int)(secs / 3600);
            int minutes = (int)(secs % 3600 / 60);
            // Zero minutes are left out, so 7200 s reads as a bare hour count.
            return minutes == 0 ? Strings.DurationHours(hours)
                                : Strings.DurationHoursMinutes(hours, minutes);
        }
        if (secs >= 60)
        {
            int minutes = (int)(secs / 60);
            int rest = (int)(secs % 60);
            return rest == 0 ? Strings.DurationMinutes(minutes)
                             : $"{minutes} 分钟 {rest} 秒";
        }
        return Strings.DurationSeconds((int)secs);
    }

    /// <summary>Cloud presence subtitle from a unix timestamp; accepts seconds or
    /// millisecond timestamps, treats '<= 0' as never seen.</summary>
    public static string LastSeen(long unix, DateTimeOffset now)
    {
        if (unix <= 0)
        {
            return "从未在线";
        }
        // Values above 1e11 are taken as milliseconds; 1e11 seconds lies thousands of years ahead,
        // so current millisecond timestamps are the only ones this large.
        if (unix > 100000000000L)
        {
            unix /= 1000;
        }
        long age = now.ToUnixTimeSeconds() - unix;
        // A timestamp in the future gives a negative age, which also lands here as "just now".
        if (age < 60)
        {
            return "刚刚";
        }
        if (age < 3600)
        {
            return Strings.LastSeenMinutes((int)(age / 60));
        }
        if (age < 86400)
        {
            return Strings.LastSeenHours((int)(age / 3600));
        }
        // Days are capped at int.MaxValue before the cast so a far-past timestamp cannot overflow.
        return Strings.LastSeenDays((int)Math.Min(int.MaxValue, age / 86400));
    }

    /// <summary>Inbox timestamp in the user's timezone: today shows 'HH:mm', older shows 'MM-dd HH:mm'.</summary>
    public static string Time(long unix, DateTimeOffset now, TimeZoneInfo? zone = null)
    {
        if (unix <= 0)
        {
            return "";
        }
        if (unix > 100000000000L)
        {
            unix /= 1000;
        }
        var tz = zone ?? TimeZoneInfo.Local;
        var t = TimeZoneInfo.ConvertTime(DateTimeOffset.FromUnixTimeSeconds(unix), tz);
        // Both instants are converted to the same zone before comparing dates, so "today" follows
        // the user's calendar day, not UTC.
        var n = TimeZoneInfo.ConvertTime(now, tz);
        return t.Date == n.Date
            ? t.ToString("HH:mm", CultureInfo.InvariantCulture)
            : t.ToString("MM-dd HH:mm", CultureInfo.InvariantCulture);
    }

    public static string Percent(double fraction)
    {
        // The fraction is clamped to 0..1 first, so out-of-range progress never shows below 0% or
        // above 100%.
        return $"{(int)Math.Round(Math.Clamp(fraction, 0.0, 1.0) * 100)}%";
    }

    public static string SecondsHint(int secs) => Duration(secs);
}
