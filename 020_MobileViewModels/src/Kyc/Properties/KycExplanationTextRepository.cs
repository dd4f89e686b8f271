/*
 * Returns the explanation text for the current culture's language, falling back to the default
 * text from the settings. It first waits for the settings provider to be ready, then reads the
 * explanation section of the settings. A null culture name gets the default text.
 */
using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Extensions;
using Common.Domain.ProfileManagement;
using Common.ViewModels.Localization;
using Common.ViewModels.Threading;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading.Asserts;

namespace Mobile.ViewModels.Kyc.Properties
{
    [Export(InstanceKind.Single, typeof(IKycExplanationTextRepository))]
    public class KycExplanationTextRepository : IKycExplanationTextRepository
    {
        private readonly ICurrentCultureService _currentCultureService;
        private readonly IKycSettingsProvider _provider;

        public KycExplanationTextRepository(IKycSettingsProvider provider, 
            ICurrentCultureService currentCultureService)
        {
            _provider = provider;
            _currentCultureService = currentCultureService;
            // The constructor asserts that it runs on the main thread.
            ThreadAssert.IsMain();
        }

        #region Implementation of IKycExplanationTextRepository

        public async Task<string> GetExplanationStringByCountryAsync(CancellationToken cancellationToken)
        {
            // Settings is read only after this await completes, and the cancellation token is
            // passed only to this wait.
            await _provider.ReadyAsync(cancellationToken);

            var settings = _provider.Settings.KycLocalizedExplanationSettingsSection;
            
            var cultureName = _currentCultureService.GetCurrentCultureName();
            if (cultureName == null)
            {
                return settings.DefaultExplanation;
            }
            var cultureArray = cultureName.Split('-');
            if (cultureArray.Length < 1)
            {
                return settings.DefaultExplanation;
            }
            // The part before the first hyphen is lowercased and used as the key, so "pt-BR" and
            // "PT-br" both look up "pt".
            var culture = cultureArray[0].ToLower();
            return settings.LocalizedExplanations.TryGetValue(culture, out var explanation) 
                ? explanation 
                : settings.DefaultExplanation;
        }

        #endregion
    }
}
