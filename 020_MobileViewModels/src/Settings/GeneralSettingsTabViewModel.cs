/*
 * Backs the general settings tab: the user time with a selectable time zone offset, the app
 * language, the balance line status panel toggle, the app version and a nested spark chart
 * settings view model. Editable values live in thread-safe fields whose change callbacks pass each
 * new value to its service. Service events feed values back: the status panel flag is pulled from
 * the reporter service whenever it reports a change, and the user time is recomputed on every
 * offset change and every clock second. Dispose detaches the fields and every event handler the
 * constructor attached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Localization;
using Common.Domain.Time;
using Common.Domain.User;
using Common.ViewModels.Localization;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Main.BalanceLine;
using Mobile.ViewModels.Threading;
using Common.ViewModels.Threading;

namespace Mobile.ViewModels.Settings
{
    [Export(InstanceKind.PerDependency, typeof(IGeneralSettingsTabViewModel))]
    public class GeneralSettingsTabViewModel : TabOrScreenViewModel, IGeneralSettingsTabViewModel
    {
        private readonly IActiveStateClockService _activeStateClockService;
        private readonly IApplicationThreeComponentVersionService _applicationVersionService;
        private readonly ILanguageRepository _languageRepository;
        private readonly IBalanceLineShowStatusPanelSettingReceiverService _balanceLineShowStatusPanelSettingReceiverService;
        private readonly IBalanceLineShowStatusPanelSettingReporterService _balanceLineShowStatusPanelSettingReporterService;
        private readonly ICurrentCultureService _currentCultureService;
        private readonly IMobileThreadSafeField<LanguageViewModel> _selectedLanguage;
        private readonly IMobileThreadSafeField<bool> _showStatusPanel;
        private readonly IMobileThreadSafeField<TimeSpan> _timezoneOffset;
        private readonly ICalculatedField<DateTime> _userTime;
        private readonly IUserTimeOffsetService _userTimeOffsetService;

        public GeneralSettingsTabViewModel(IObsoleteUserTimeService timeService, ITimeZoneOffsetsProvider timeZoneOffsetsProvider,
            IUserTimeOffsetService userTimeOffsetService, IActiveStateClockService activeStateClockService,
            ICurrentCultureService currentCultureService, IBalanceLineShowStatusPanelSettingReporterService balanceLineShowStatusPanelSettingReporterService,
            IBalanceLineShowStatusPanelSettingReceiverService balanceLineShowStatusPanelSettingReceiverService,
            IApplicationThreeComponentVersionService applicationVersionService, IFactory<ISparkChartSettingsViewModel> sparkChartSettingsViewModelFactory, ILanguageRepository languageRepository)
        {
            // Construction must happen on the main thread, and this assert checks it before any
            // field or subscription is set up.
            ThreadAssert.IsMain();
            _userTimeOffsetService = userTimeOffsetService;
            _activeStateClockService = activeStateClockService;
            _currentCultureService = currentCultureService;
            _balanceLineShowStatusPanelSettingReceiverService = balanceLineShowStatusPanelSettingReceiverService;
            _applicationVersionService = applicationVersionService;
            _languageRepository = languageRepository;

            _balanceLineShowStatusPanelSettingReporterService = balanceLineShowStatusPanelSettingReporterService;
            // Keeps ShowStatusPanel in step with the reporter service. The handler writes through
            // the property, so a changed value also reaches the field's change callback and from
            // there the receiver service.
            _balanceLineShowStatusPanelSettingReporterService.ShowStatusPanelSettingChanged += SetShowStatusPanelFieldValueFromReporterService;

            TimezoneOffsets = timeZoneOffsetsProvider.GetOffsets();
            // The user time is computed from timeService.UserNow and is recomputed only when
            // UpdateUserTime calls Refresh.
            _userTime = CalculatedFields.CreateCalculatedField(this, nameof(UserTime), () => timeService.UserNow);
            // Starts at the service's current offset. Setting TimezoneOffset hands the new offset
            // back to the service through OnTimeZoneOffsetChanged.
            _timezoneOffset = MobileThreadSafeFields.CreateMutable<TimeSpan>(this, _userTimeOffsetService.UserTimeOffset,
                OnTimeZoneOffsetChanged);
            _userTimeOffsetService.TimeOffsetChanged += UpdateUserTime;
            _activeStateClockService.SecondPassed += UpdateUserTime;
            
            Languages = _languageRepository.SupportedLanguageList.Select(c => new LanguageViewModel(c)).ToArray();


            // The initial selection is the language whose culture name matches the current
            // culture, or null when no supported language matches.
            _selectedLanguage = MobileThreadSafeFields.CreateMutable<LanguageViewModel>(this,
                Languages.FirstOrDefault(l => l.CultureName == _currentCultureService.GetCurrentCultureName()),
                OnSelectedLanguageChanged);

            _showStatusPanel = MobileThreadSafeFields.CreateMutable<bool>(this, OnShowStatusPanelValueChanged);
            // The initial status panel setting is read only after the field exists, because the
            // property setter writes into that field.
            SetShowStatusPanelFieldValueFromReporterService();

            SparkChartSettingsViewModel = sparkChartSettingsViewModelFactory.Create();
        }

        public DateTime UserTime => _userTime.Value;
        public ISparkChartSettingsViewModel SparkChartSettingsViewModel { get; }

        public string AnalyticScreenId => "GeneralSettings";

        public IEnumerable<TimeSpan> TimezoneOffsets { get; }

        public TimeSpan TimezoneOffset
        {
            get => _timezoneOffset.Get();
            set => _timezoneOffset.Set(value, nameof(TimezoneOffset));
        }
        
        public List<Mobile.ViewModels.TabToolbarItems.IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } =
            new List<Mobile.ViewModels.TabToolbarItems.IToolbarItemViewModel>();
        public IEnumerable<LanguageViewModel> Languages { get; }

        public LanguageViewModel SelectedLanguage
        {
            get => _selectedLanguage.Get();
            set
            {
                // A null selection is dropped, so the previous language stays selected and this
                // setter never passes null on to OnSelectedLanguageChanged.
                if (value != null)
                {
                    _selectedLanguage.Set(value, nameof(SelectedLanguage));
                }
            }
        }

        public bool ShowStatusPanel
        {
            get => _showStatusPanel.Get();
            set => _showStatusPanel.Set(value, nameof(ShowStatusPanel));
        }

        public bool EnableSounds { get; set; }

        public string Version => _applicationVersionService.Version;

        public string Title => MobileStrings.Settings;

        public string TabInfoMessage => null;

        private void OnShowStatusPanelValueChanged(bool latestValue)
        {
            _balanceLineShowStatusPanelSettingReceiverService.SetShowStatusPanelSetting(latestValue);
        }

        private void SetShowStatusPanelFieldValueFromReporterService()
        {
            ShowStatusPanel = _balanceLineShowStatusPanelSettingReporterService.ShowStatusPanelSetting;
        }

        private void OnTimeZoneOffsetChanged(TimeSpan latestValue)
        {
            _userTimeOffsetService.UserTimeOffset = latestValue;
        }

        private void OnSelectedLanguageChanged(LanguageViewModel latestValue)
        {
            // The new culture name is handed to the culture service without being applied here.
            _currentCultureService.ChangeCurrentCultureNameWithoutApplying(latestValue.CultureName);
        }

        private void UpdateUserTime()
        {
            _userTime.Refresh();
        }

        /// <summary>
        /// Removes the three handlers the constructor attached, so the services no longer reference
        /// this view model.
        /// </summary>
        public void Dispose()
        {
            _timezoneOffset.Dispose();
            _selectedLanguage.Dispose();
            _showStatusPanel.Dispose();

            _userTimeOffsetService.TimeOffsetChanged -= UpdateUserTime;
            _activeStateClockService.SecondPassed -= UpdateUserTime;
            _balanceLineShowStatusPanelSettingReporterService.ShowStatusPanelSettingChanged -=
                SetShowStatusPanelFieldValueFromReporterService;
        }
    }
}
