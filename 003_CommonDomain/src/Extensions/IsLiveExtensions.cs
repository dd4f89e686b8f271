/*
 * Maps the live flag to a localized label: true gives Live and false gives Demo.
 */
using Mobile.LocalizedStrings;

namespace Common.Domain.Extensions
{
    public static class IsLiveExtensions
    {
        public static string IsLiveToLocalizedDemoOrLive(this bool isLive)
        {
            return isLive ? MobileStrings.Live : MobileStrings.Demo;
        }
    }
}
