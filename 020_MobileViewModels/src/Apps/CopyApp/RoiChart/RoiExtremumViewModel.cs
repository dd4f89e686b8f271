/*
 * Holds the value shown at a chart's extremum. Roi and Period are thread-safe mutable fields whose
 * change callbacks refresh the derived properties. A change to Roi refreshes Value, the ROI
 * percentage as a decimal, and a change to Period refreshes FormattedPeriod, the period's short
 * display name. Setting either therefore updates only its matching derived property.
 */
using Common.ViewModels.NotifyPropertyChanged;
using Common.ViewModels.Threading;
using Core.Container.Attributes;
using Mobile.Domain.Copy.Roi;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChart
{
    /// <summary>
    /// PerDependency: each chart gets its own extremum instance.
    /// </summary>
    [Export(InstanceKind.PerDependency, "Copy", typeof(IRoiExtremumViewModel))]
    public class RoiExtremumViewModel : NotificationObject, IRoiExtremumViewModel
    {
        private readonly ICalculatedField<string> _formattedPeriodField;
        private readonly IMobileThreadSafeField<Roi> _roiField;
        private readonly IMobileThreadSafeField<StrategyRoiPeriod> _statisticPeriodField;
        private readonly ICalculatedField<decimal> _valueField;

        public RoiExtremumViewModel()
        {
            _roiField = this.CreateMutable<Roi>(OnRoiChanged);
            _statisticPeriodField = this.CreateMutable<StrategyRoiPeriod>(OnPeriodChanged);
            // Reads Roi with a null-forgiving operator, so Value expects a Roi to be set before it
            // is evaluated.
            _valueField = this.CreateCalculatedField(nameof(Value), () => (decimal) Roi!.RoiValueInPercent);
            _formattedPeriodField = this.CreateCalculatedField(nameof(FormattedPeriod),
                () => Period.ToShortDisplayName());
        }

        public StrategyRoiPeriod Period
        {
            get => _statisticPeriodField.Get();
            set => _statisticPeriodField.Set(value, nameof(Period));
        }

        public decimal Value => _valueField.Value;

        public Roi Roi
        {
            get => _roiField.Get();
            set => _roiField.Set(value, nameof(Roi));
        }

        public string FormattedPeriod => _formattedPeriodField.Value;

        private void OnPeriodChanged()
        {
            _formattedPeriodField.Refresh();
        }

        private void OnRoiChanged()
        {
            _valueField.Refresh();
        }

        /// <summary>
        /// Disposes the two mutable fields that back Roi and Period.
        /// </summary>
        public void Dispose()
        {
            _roiField.Dispose();
            _statisticPeriodField.Dispose();
        }
    }
}
