/*
 * Backs the target settings screen for one symbol, with a title built from the localized settings
 * label and the symbol name. The toggle value lives in a mobile thread-safe field seeded from the
 * settings service. The field hands new values to UpdateDisplayAllSupportResistances, which writes
 * them to the service. A changed value then raises the service's Updated event, which makes chart
 * targets rebuild.
 */
using Common.Domain.Symbols;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.Chart.Targets.Settings
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(ITargetSettingsViewModel))]
    public class TargetSettingsViewModel : TabOrScreenViewModel,
        ITargetSettingsViewModel
    {
        public string AnalyticScreenId { get; } = "TargetSettingsViewModel";

        private readonly IMobileThreadSafeField<bool> _displayAllSupportResistancesMutable;
        private readonly ITargetSettingsService _targetSettingsService;

        public TargetSettingsViewModel(
            ISymbol symbolModel,
            ITargetSettingsService targetSettingsService)
        {
            _targetSettingsService = targetSettingsService;

            Title = string.Format(MobileStrings.TwoStringsDividedByDash, MobileStrings.TargetSettings,
                symbolModel.Name);
            
            _displayAllSupportResistancesMutable = MobileThreadSafeFields.CreateMutable(this, _targetSettingsService.DisplayAllSupportResistances, UpdateDisplayAllSupportResistances);
        }

        public bool DisplayAllSupportResistances
        {
            get => _displayAllSupportResistancesMutable.Get();
            set => _displayAllSupportResistancesMutable.Set(value);
        }

        public string Title { get; }
        
        private void UpdateDisplayAllSupportResistances(bool value)
        {
            // Goes through the service setter, which ignores unchanged values and otherwise raises
            // Updated.
            _targetSettingsService.DisplayAllSupportResistances = value;
        }

        public void Dispose()
        {
            _displayAllSupportResistancesMutable.Dispose();
        }
    }
}
