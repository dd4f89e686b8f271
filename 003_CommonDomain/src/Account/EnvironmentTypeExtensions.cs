/*
 * Turns an EnvironmentType into a label, either localized for display or as fixed English text.
 */
using Mobile.LocalizedStrings;

namespace Common.Domain.Account
{
public static class EnvironmentTypeExtensions
{
    /// <summary>
    /// Only Demo gets the demo label; Live and Unknown both fall through to Live.
    /// </summary>
    public static string ToLocalizedString(this EnvironmentType environmentType)
    {
        switch (environmentType)
        {
            case EnvironmentType.Demo:
                return MobileStrings.Demo;
            default:
                return MobileStrings.Live;
        }
    }

    /// <summary>
    /// Same mapping as above, so Unknown also yields "Live".
    /// </summary>
    public static string ToNonLocalizedString(this EnvironmentType environmentType)
    {
        switch (environmentType)
        {
            case EnvironmentType.Demo:
                return "Demo";
            default:
                return "Live";
        }
    }
}
}
