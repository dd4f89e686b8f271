/*
 * Copies the provider's current culture into both the default thread culture and the default UI
 * culture, which .NET uses for threads that have not set their own. The method is virtual, so
 * subclasses may override it.
 */
using System.Globalization;
using Core.Container.Attributes;
using Core.Framework.Extension.Localization;

namespace Mobile.Infrastructure.Localization
{
    [Export(InstanceKind.Single, typeof(IMobileLocalizationService))]
    public class MobileLocalizationService : IMobileLocalizationService
    {
        private readonly ICurrentCultureProvider _currentCultureProvider;

        public MobileLocalizationService(ICurrentCultureProvider currentCultureProvider)
        {
            _currentCultureProvider = currentCultureProvider;
        }

        public virtual void ApplyCultureSettingsToAllThreads()
        {
            CultureInfo.DefaultThreadCurrentCulture = _currentCultureProvider.CurrentCulture;
            CultureInfo.DefaultThreadCurrentUICulture = _currentCultureProvider.CurrentCulture;
        }
    }
}
