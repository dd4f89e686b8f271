/*
 * Keeps one toggle in two-way sync with a single flag of the persisted chart options bitmask. The
 * constructor subscribes to OptionsUpdated and seeds a thread-safe boolean field from the current
 * flag, passing OnChanged as the field's change callback. Setting IsSelected updates that field;
 * OnChanged then sets or clears this option's bit in the service and raises PropertyChanged.
 * Changes made elsewhere arrive through OnOptionsUpdated and go back into the field.
 */
using Common.ViewModels.Threading;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Extensions;
using Mobile.ViewModels.Chart.Settings;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.Chart.Options
{
	[Export(InstanceKind.PerDependency, "Chart", typeof(IChartOptionViewModel))]
	public class ChartOptionViewModel : ViewModel, IChartOptionViewModel
	{
		private readonly ChartOption _chartOption;
		private readonly IChartSettingsPersistenceService _chartSettingsPersistenceService;
		private readonly IMobileThreadSafeField<bool> _isSelectedField;

		public ChartOptionViewModel(ChartOption chartOption, IChartSettingsPersistenceService chartSettingsPersistenceService)
		{
			_chartOption = chartOption;
			_chartSettingsPersistenceService = chartSettingsPersistenceService;
			_chartSettingsPersistenceService.OptionsUpdated += OnOptionsUpdated;
			_isSelectedField = MobileThreadSafeFields.CreateMutable(this, _chartSettingsPersistenceService.Options.HasFlag(_chartOption), OnChanged);
		}

		public string Name => _chartOption.ToDisplayName();

		public bool IsSelected
		{
			get => _isSelectedField.Get();
			set => _isSelectedField.Set(value);
		}

		private void OnOptionsUpdated()
		{
			// Returns early when the stored flag already matches, so an external update that
			// doesn't affect this option writes nothing back into the field.
			if (_chartSettingsPersistenceService.Options.HasFlag(_chartOption) == IsSelected)
			{
				return;
			}
			_isSelectedField.Set(_chartSettingsPersistenceService.Options.HasFlag(_chartOption));
		}

		private void OnChanged(bool latestValue)
		{
			if (latestValue)
			{
				// Only this option's bit changes. For example, if Options holds Grid and Ask is
				// being selected, the result holds Grid and Ask; clearing uses AND with the
				// complement, so Grid stays set.
				_chartSettingsPersistenceService.Options |= _chartOption;
			}
			else
			{
				_chartSettingsPersistenceService.Options &= ~_chartOption;
			}
			RaisePropertyChanged(nameof(IsSelected));
		}

		public void Dispose()
		{
			// Unsubscribes first, so the service no longer calls back into this instance before
			// the field is released.
			_chartSettingsPersistenceService.OptionsUpdated -= OnOptionsUpdated;
			_isSelectedField.Dispose();
		}
	}
}
