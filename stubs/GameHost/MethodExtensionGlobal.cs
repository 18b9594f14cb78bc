// Stand-in for the game's global MethodExtensionGlobal: time helpers the screens call.
using System;

public static partial class MethodExtensionGlobal
{
    /// <summary>A server UTC timestamp in seconds, as local time.</summary>
    public static DateTime ServerUTCTimeToLocalTime(this long seconds)
    {
        return DateTimeOffset.FromUnixTimeSeconds(seconds).LocalDateTime;
    }

    /// <summary>How long ago, in the largest whole unit: days, hours or minutes.</summary>
    public static string ToLastOnlineTime(TimeSpan span)
    {
        if (span.TotalDays >= 1)
            return (int)span.TotalDays + "d";
        if (span.TotalHours >= 1)
            return (int)span.TotalHours + "h";
        return Math.Max(0, (int)span.TotalMinutes) + "m";
    }
}
