using System;

namespace ClipBridge.Windows.Logic;

/// <summary>
/// Expiry dates for the expiry picker. The model stores a Unix time that means "end of this day in
/// local time": a date chosen in the morning should not expire at midnight. 0 means no expiry.
/// </summary>
public static class ExpiryDates
{
    public static long FromDate(DateTime? localDate, TimeZoneInfo? zone = null)
    {
        if (localDate is null) return 0;
        var tz = zone ?? TimeZoneInfo.Local;
        // Unspecified kind lets the given zone, not the machine's, decide the offset; 23:59:59
        // keeps the entry valid for the whole chosen day.
        var endOfDay = new DateTime(localDate.Value.Year, localDate.Value.Month, localDate.Value.Day,
                                    23, 59, 59, DateTimeKind.Unspecified);
        // The offset is taken at the end of that day, so a daylight-saving change earlier that day
        // is already applied.
        var offset = tz.GetUtcOffset(endOfDay);
        return new DateTimeOffset(endOfDay, offset).ToUnixTimeSeconds();
    }

    /// <summary>The local date a stored expiry lands on; null for 0.</summary>
    public static DateTime? ToDate(long unix, TimeZoneInfo? zone = null)
    {
        // Zero and negative values both mean no expiry, matching FromDate returning 0 for no date.
        if (unix <= 0) return null;
        var tz = zone ?? TimeZoneInfo.Local;
        return TimeZoneInfo.ConvertTime(DateTimeOffset.FromUnixTimeSeconds(unix), tz).Date;
    }
}
