/*
 * Backs a screen that edits strategy provider filter settings. The constructor fills six selection
 * fields and three range view models from the storage's current settings, then subscribes to
 * SettingsChanged so that outside changes overwrite what the screen shows. When back is pressed,
 * Apply builds a new immutable settings object from the selections and ranges and hands it to the
 * storage. It then tracks an analytic event and closes the screen. Dispose removes the
 * subscription and disposes every field and range this instance created.
 */
using Common.Domain.Analytic;
using Common.ViewModels.Threading;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Copy.Roi;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Copy.StrategyProviders.Filter;
using Mobile.Domain.Copy.StrategyProviders.Filter.Options;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.RangeSlider;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Threading;
using InstanceKind = Core.Container.Attributes.InstanceKind;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.Filter
{
    /// <summary>
    /// Created for each navigation to this screen, as closing the screen disposes it; so each opening
    /// has its own _isApplied flag.
    /// </summary>
    [Export(InstanceKind.PerDependency, "Copy", typeof(StrategyProvidersFilterViewModel))]
    public class StrategyProvidersFilterViewModel : TabOrScreenViewModel, IStrategyProvidersFilterViewModel
    {
        private readonly IAnalyticService _analyticService;
        private readonly INavigationService _navigationService;
        /// <summary>
        /// Each selection is kept in a thread-safe field created with this instance as owner, and
        /// the matching property setter passes its own public name to Set.
        /// </summary>
        private readonly IMobileThreadSafeField<StrategyProviderAccountType> _selectedAccountTypeField;
        private readonly IMobileThreadSafeField<StrategyAge> _selectedStrategyAgeField;
        private readonly IMobileThreadSafeField<StrategyFollowersAmount> _selectedStrategyFollowersAmountField;
        private readonly IMobileThreadSafeField<StrategyFundsInManagement> _selectedStrategyFundsInManagementField;
        private readonly IMobileThreadSafeField<StrategyRoi> _selectedStrategyRoiField;
        /// <summary>
        /// Despite its name, this field backs SelectedStrategyRoiPeriod.
        /// </summary>
        private readonly IMobileThreadSafeField<StrategyRoiPeriod> _selectedStrategyTimeOfWorkField;

        private readonly IStrategyProvidersFilterSettingsStorage _strategyProvidersFilterSettingsStorage;
        /// <summary>
        /// Set to true by the first HandleBackPressed and never reset, so it guards a single apply
        /// per instance.
        /// </summary>
        private bool _isApplied;

        public string AnalyticScreenId { get; } = "StrategyProvidersFilter";

        public string Title { get; } = MobileStrings.StrategyProvidersFilterViewModel_FilterStrategies;

        /// <summary>
        /// These option lists hold every value of each enum and are built once per instance for the
        /// screen's pickers.
        /// </summary>
        public StrategyProviderAccountType[] AccountTypes { get; } = EnumExtensions.GetValues<StrategyProviderAccountType>();

        public StrategyAge[] StrategyAges { get; } = EnumExtensions.GetValues<StrategyAge>();

        public StrategyRoi[] StrategyRois { get; } = EnumExtensions.GetValues<StrategyRoi>();

        public StrategyRoiPeriod[] StrategyRoiPeriods { get; } = EnumExtensions.GetValues<StrategyRoiPeriod>();

        public StrategyFollowersAmount[] StrategyFollowersAmounts { get; } = EnumExtensions.GetValues<StrategyFollowersAmount>();

        public StrategyFundsInManagement[] StrategyFundsInManagements { get; } = EnumExtensions.GetValues<StrategyFundsInManagement>();
        
        public StrategyProvidersFilterViewModel(
            IStrategyProvidersFilterSettingsStorage strategyProvidersFilterSettingsStorage,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IRangeViewModelFactory rangeViewModelFactory,
            INavigationService navigationService,
            IAnalyticService analyticService)
        {
            _strategyProvidersFilterSettingsStorage = strategyProvidersFilterSettingsStorage;
            _navigationService = navigationService;
            _analyticService = analyticService;

            // The settings are read once here to seed the screen; later changes reach it only
            // through OnFilterSettingsChanged.
            var settings = _strategyProvidersFilterSettingsStorage.CurrentSettings;

            _selectedAccountTypeField = MobileThreadSafeFields.CreateMutable(this, settings.AccountType);
            _selectedStrategyAgeField = MobileThreadSafeFields.CreateMutable(this, settings.Age);
            _selectedStrategyRoiField = MobileThreadSafeFields.CreateMutable(this, settings.Roi);
            _selectedStrategyTimeOfWorkField = MobileThreadSafeFields.CreateMutable(this, settings.RoiPeriod);
            _selectedStrategyFollowersAmountField = MobileThreadSafeFields.CreateMutable(this, settings.FollowersAmount);
            _selectedStrategyFundsInManagementField = MobileThreadSafeFields.CreateMutable(this, settings.FundsInManagement);

            // Each slider gets its start values from the settings and fixed bounds: 0 to 100 for
            // commission rate, 0 to 10 for management fee and 0 to 50 for performance fee.
            CommissionRateRangeViewModel = rangeViewModelFactory.Create(settings.CommissionRateFrom, settings.CommissionRateTo, 0, 100);
            ManagementFeeRangeViewModel = rangeViewModelFactory.Create(settings.ManagementFeeFrom, settings.ManagementFeeTo, 0, 10);
            PerformanceFeeRangeViewModel = rangeViewModelFactory.Create(settings.PerformanceFeeFrom, settings.PerformanceFeeTo, 0, 50);

            // This subscription must be removed in Dispose, or the storage would keep this
            // instance alive and keep calling its handler.
            _strategyProvidersFilterSettingsStorage.SettingsChanged += OnFilterSettingsChanged;
        }

        public void HandleBackPressed()
        {
            // Back can be handled more than once before the screen closes; the flag makes sure the
            // settings are saved, tracked and the screen closed only once per opening.
            if (_isApplied)
                return;

            // The flag is set before Apply runs, so if Apply throws, later back presses return
            // early and do not retry.
            _isApplied = true;

            Apply();
            
            // The screen closes only after Apply, so the storage already holds the new settings
            // when it goes away.
            _navigationService.Close(this);
        }

        /// <summary>
        /// The three range view models are created once in the constructor. Apply reads their From
        /// and To values, and OnFilterSettingsChanged writes them.
        /// </summary>
        public IRangeViewModel CommissionRateRangeViewModel { get; }

        public IRangeViewModel ManagementFeeRangeViewModel { get; }

        public IRangeViewModel PerformanceFeeRangeViewModel { get; }

        public StrategyProviderAccountType SelectedAccountType
        {
            get => _selectedAccountTypeField.Get();
            set => _selectedAccountTypeField.Set(value, nameof(SelectedAccountType));
        }

        public StrategyAge SelectedStrategyAge
        {
            get => _selectedStrategyAgeField.Get();
            set => _selectedStrategyAgeField.Set(value, nameof(SelectedStrategyAge));
        }

        public StrategyRoi SelectedStrategyRoi
        {
            get => _selectedStrategyRoiField.Get();
            set => _selectedStrategyRoiField.Set(value, nameof(SelectedStrategyRoi));
        }

        public StrategyRoiPeriod SelectedStrategyRoiPeriod
        {
            get => _selectedStrategyTimeOfWorkField.Get();
            set => _selectedStrategyTimeOfWorkField.Set(value, nameof(SelectedStrategyRoiPeriod));
        }

        public StrategyFollowersAmount SelectedStrategyFollowersAmount
        {
            get => _selectedStrategyFollowersAmountField.Get();
            set => _selectedStrategyFollowersAmountField.Set(value, nameof(SelectedStrategyFollowersAmount));
        }

        public StrategyFundsInManagement SelectedStrategyFundsInManagement
        {
            get => _selectedStrategyFundsInManagementField.Get();
            set => _selectedStrategyFundsInManagementField.Set(value, nameof(SelectedStrategyFundsInManagement));
        }

        private void Apply()
        {
            // Sorting type, sort direction and search text are not edited on this screen. They are
            // copied from the current settings so that applying the filter leaves them unchanged;
            // for example, an active search text survives a filter change.
            var sortingType = _strategyProvidersFilterSettingsStorage.CurrentSettings.SortingType;
            var sortDirection = _strategyProvidersFilterSettingsStorage.CurrentSettings.SortDirection;
            var searchText = _strategyProvidersFilterSettingsStorage.CurrentSettings.SearchText;

            // The argument order must match the constructor of
            // ImmutableStrategyProvidersFilterSettings: six selections, then sorting, direction
            // and search text, then From and To for commission rate, management fee and
            // performance fee.
            var strategyProvidersFilterSettings = new ImmutableStrategyProvidersFilterSettings(
                SelectedAccountType,
                SelectedStrategyAge,
                SelectedStrategyRoi,
                SelectedStrategyRoiPeriod,
                SelectedStrategyFollowersAmount,
                SelectedStrategyFundsInManagement,
                sortingType,
                sortDirection,
                searchText,
                CommissionRateRangeViewModel.From,
                CommissionRateRangeViewModel.To,
                ManagementFeeRangeViewModel.From,
                ManagementFeeRangeViewModel.To,
                PerformanceFeeRangeViewModel.From,
                PerformanceFeeRangeViewModel.To);

            // The storage receives one complete settings object, so every value is replaced
            // together rather than field by field.
            _strategyProvidersFilterSettingsStorage.ApplySettings(strategyProvidersFilterSettings);

            // The analytic event is built from the same object that was applied, so the tracked
            // values match the stored ones.
            _analyticService.Track(strategyProvidersFilterSettings.ToAnalyticEvent());
        }

        private void OnFilterSettingsChanged()
        {
            // Every selection and every range bound is overwritten from the storage, so any edits
            // made on this screen but not yet applied are replaced by the stored values.
            var settings = _strategyProvidersFilterSettingsStorage.CurrentSettings;

            SelectedAccountType = settings.AccountType;
            SelectedStrategyAge = settings.Age;
            SelectedStrategyRoi = settings.Roi;
            SelectedStrategyRoiPeriod = settings.RoiPeriod;
            SelectedStrategyFollowersAmount = settings.FollowersAmount;
            SelectedStrategyFundsInManagement = settings.FundsInManagement;

            CommissionRateRangeViewModel.From = settings.CommissionRateFrom;
            CommissionRateRangeViewModel.To = settings.CommissionRateTo;

            ManagementFeeRangeViewModel.From = settings.ManagementFeeFrom;
            ManagementFeeRangeViewModel.To = settings.ManagementFeeTo;

            PerformanceFeeRangeViewModel.From = settings.PerformanceFeeFrom;
            PerformanceFeeRangeViewModel.To = settings.PerformanceFeeTo;
        }

        public void Dispose()
        {
            // The handler is removed before the fields it writes to are disposed.
            _strategyProvidersFilterSettingsStorage.SettingsChanged -= OnFilterSettingsChanged;

            _selectedAccountTypeField.Dispose();
            _selectedStrategyAgeField.Dispose();
            _selectedStrategyRoiField.Dispose();
            _selectedStrategyTimeOfWorkField.Dispose();
            _selectedStrategyFollowersAmountField.Dispose();
            _selectedStrategyFundsInManagementField.Dispose();

            // The range view models were created by the factory in the constructor and are owned
            // by this instance, so they are disposed here as well.
            CommissionRateRangeViewModel.Dispose();
            ManagementFeeRangeViewModel.Dispose();
            PerformanceFeeRangeViewModel.Dispose();
        }
    }
}
