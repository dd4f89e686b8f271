/*
 * Holds a From/To pair between fixed MinValue and MaxValue bounds, with the setters clamping
 * values so that From never ends up above To.
 */
using Common.ViewModels.Threading;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.Controls.RangeSlider
{
    public class RangeViewModel: ViewModel, IRangeViewModel
    {
        private readonly IMobileThreadSafeField<decimal> _fromField;
        private readonly IMobileThreadSafeField<decimal> _toField;

        /// <summary>
        /// Initial values are stored as given; clamping and ordering apply only through the From
        /// and To setters.
        /// </summary>
        public RangeViewModel(decimal fromValue, decimal toValue, decimal minValue, decimal maxValue)
        {
            MinValue = minValue;
            MaxValue = maxValue;

            _fromField = MobileThreadSafeFields.CreateMutable(this, fromValue);
            _toField = MobileThreadSafeFields.CreateMutable(this, toValue);
        }

        public decimal MinValue { get; }

        public decimal MaxValue { get; }

        public decimal From
        {
            get => _fromField.Get();
            // From is clamped into the bounds and then pushes To up if it now exceeds it. Example
            // with bounds 0..10 and To at 5: setting From to 12 clamps it to 10 and sets To to 10.
            set
            {
                var valueToSet = LimitToMinMax(value);

                _fromField.Set(valueToSet);

                if (valueToSet > To)
                    To = valueToSet;
            }
        }

        public decimal To
        {
            get => _toField.Get();
            // To is clamped, then raised to From if it falls below it. When the stored value
            // differs from the requested one, an extra PropertyChanged makes a bound view show the
            // corrected value. Example: with From at 3, setting To to 1 stores 3.
            set
            {
                var valueToSet = LimitToMinMax(value);

                if (valueToSet < From)
                    valueToSet = From;

                _toField.Set(valueToSet);

                if (valueToSet != value)
                    RaisePropertyChanged(nameof(To));
            }
        }

        private decimal LimitToMinMax(decimal value)
        {
            if (value < MinValue)
                return MinValue;

            if (value > MaxValue)
                return MaxValue;

            return value;
        }
        
        public void Dispose()
        {
            _fromField.Dispose();
            _toField.Dispose();
        }
    }
}
