/*
 * Turns DateTime values into day-first display strings, either passed through the user-offset
 * service to get its postfix or as plain text without one.
 */
using System;
using Common.ViewModels.UserTimeOffset;

namespace Common.ViewModels.Extensions;

public static class DateTimeFormatExtensions
{
    /// <summary>
    /// Placeholder returned for a missing nullable date.
    /// </summary>
    public const string NullTime = @"-";

    public static string ConvertDateTimeToStringWithUtc(this DateTime dateTime, IUserOffsetPostfixService userOffsetPostfixService, string format = null)
    {
        // Custom formats use the current culture, so '/' and ':' come out as that culture's date
        // and time separators.
        return userOffsetPostfixService.AddOffsetPostfix(dateTime.ToString(format ?? @"dd/MM/yyyy HH:mm:ss.fff"));
    }

    public static string ConvertDateTimeToStringWithUtc(this DateTime? dateTime, IUserOffsetPostfixService userOffsetPostfixService, string format = null)
    {
        // A null date returns the dash placeholder, and the offset service is never called.
        if (dateTime == null)
            return NullTime;

        return ConvertDateTimeToStringWithUtc(dateTime.Value, userOffsetPostfixService, format);
    }

    /// <summary>
    /// The plain variant drops milliseconds unless they are asked for.
    /// </summary>
    public static string ConvertDateTimeToStringWithoutUtc(this DateTime dateTime, bool includeMilliseconds = false)
    {
        return dateTime.ToString(includeMilliseconds ? @"dd/MM/yyyy HH:mm:ss.fff" : @"dd/MM/yyyy HH:mm:ss");
    }
}
