/*
 * Hidden category for log messages: info, trading, error or warning.
 */
using System.ComponentModel;

namespace dorlaTor.API.Internals;

[HideFromApiReference]
[HideFromIntellisence]
[EditorBrowsable(EditorBrowsableState.Never)]
public enum LogMessageType
{
    Info,
    Trading,
    Error,
    Warning
}
