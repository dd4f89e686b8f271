/*
 * Supplies Android-specific text for adding or removing symbols by returning a fixed localized
 * resource string.
 */
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Localization;

namespace Mobile.Droid.Infrastructure.Localization
{
    public class DroidSpecificStringProvider : IPlatformSpecificStringProvider
    {
        public string AddOrRemoveSymbols => MobileStrings.Droid_AddOrRemoveSymbols;
    }
}
