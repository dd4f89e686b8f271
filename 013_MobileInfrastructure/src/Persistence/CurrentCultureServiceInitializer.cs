/*
 * Picks the startup UI culture and hands it to the current culture service without applying it. It
 * tries three sources in order, and the first that yields a value wins: a culture string saved in
 * the language switcher memento, then the test language on local builds when the repository lists
 * it as supported, then the default culture provider. If the service already holds a value, the
 * method does nothing.
 */
using Common.Domain.Application.Configuration;
using Common.Domain.Localization;
using Common.Infrastructure.PersistingMechanism.GUISettings;
using Common.ViewModels.Localization;
using Core.Container;
using Core.Container.Attributes;
using Core.Mapper;
using Mobile.Infrastructure.Persistence.PersistenceService;
using System;
using System.Linq;

namespace Mobile.Infrastructure.Persistence
{
    [Export(InstanceKind.Single, typeof(ICurrentCultureServiceInitializer))]
    public class CurrentCultureServiceInitializer : ICurrentCultureServiceInitializer
    {
        private const string LanguageSwitcherMementoIdentity = "LanguageSwitcherMemento";
        private const string CurrentCultureKey = "LocalizationCulture";
        
        private readonly IBuildConfiguration _buildConfiguration;
        /// <summary>
        /// Held as Lazy so the default culture provider is resolved only when neither the saved
        /// culture nor the test language applies.
        /// </summary>
        private readonly Lazy<IDefaultCultureProvider> _defaultCultureProvider;
        private readonly ICurrentCultureService _currentCultureService;
        private readonly IMementoFileStorage _mementoFileStorage;
        private readonly ILanguageRepository _languageRepository;
        private readonly ITestLanguageProvider _testLanguageProvider;

        public CurrentCultureServiceInitializer(
            ILanguageRepository languageRepository,
            IBuildConfiguration buildConfiguration,
            ITestLanguageProvider testLanguageProvider,
            Lazy<IDefaultCultureProvider> defaultCultureProviderFactory,
            ICurrentCultureService currentCultureService,
            IMementoFileStorage mementoFileStorage)
        {
            _languageRepository = languageRepository;
            _buildConfiguration = buildConfiguration;
            _testLanguageProvider = testLanguageProvider;
            _defaultCultureProvider = defaultCultureProviderFactory;
            _currentCultureService = currentCultureService;
            _mementoFileStorage = mementoFileStorage;
        }

        public void Initialize()
        {
            // A culture already set on the service takes precedence over every source below.
            if (_currentCultureService.WasValueSet)
                return;
            
            var memento = _mementoFileStorage.TryLoad(LanguageSwitcherMementoIdentity);
            // The pattern match falls through when nothing loads or the stored value is not a
            // string. A saved string is used as is, without checking it against the supported
            // languages.
            if (memento != null && memento[CurrentCultureKey] is string currentCulture)
            {
                _currentCultureService.ChangeCurrentCultureNameWithoutApplying(currentCulture);
                return;
            }

            var testCulture = _testLanguageProvider.TestLanguage.CultureName;
            // Outside local builds the test language is never used, even when it is supported.
            if (_buildConfiguration.IsLocalBuild && _languageRepository.SupportedLanguageList.Contains(testCulture))
            {
                _currentCultureService.ChangeCurrentCultureNameWithoutApplying(testCulture);
                return;
            }

            _currentCultureService.ChangeCurrentCultureNameWithoutApplying(_defaultCultureProvider.Value.GetDefaultCulture());
        }
    }
}
