/*
 * Opacity slider row for a rectangle drawing. The range runs from 0 to 100 in steps of 10. Set
 * values are clamped and written to the rectangle's OpacityPercent. IsEnabled mirrors the
 * rectangle's FillAreaWithColor and is recalculated each time the rectangle raises Updated. That
 * keeps the slider in step with the fill switch row. Dispose detaches from Updated.
 */
using Common.ViewModels.Threading;
using Mobile.Domain.Drawings.FibonacciRetracement;
using Mobile.Domain.Drawings.Rectangle;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
    public class IntegerOpacityDrawingParameterViewModel : ViewModel, INamedParameterViewModel
    {
        private const int MAX_OPACITY = 100;
        private const int MIN_OPACITY = 0;

        private readonly ICalculatedField<bool> _isEnabled;
        private readonly IRectangle _rectangle;
        private readonly IMobileThreadSafeField<int> _value;

        public IntegerOpacityDrawingParameterViewModel(IRectangle rectangle, int value)
        {
            Name = MobileStrings.Opacity;
            MinValue = MIN_OPACITY;
            MaxValue = MAX_OPACITY;
            StepSize = 10;
            // The write-back lambda checks _rectangle for null because the field is created before
            // _rectangle is assigned below; any callback during creation is skipped.
            _value = MobileThreadSafeFields.CreateMutable(
                this,
                value,
                v =>
                {
                    if (_rectangle != null)
                        _rectangle.OpacityPercent = CutOff(v);
                }
            );

            _rectangle = rectangle;

            // The initial value is read directly here; afterwards the field only changes when
            // Refresh is called from RectangleOnUpdated.
            _isEnabled = CalculatedFields.CreateCalculatedField(
                viewModel: this,
                propertyName: "IsEnabled",
                valueFunc: () => _rectangle.FillAreaWithColor,
                initialValue: _rectangle.FillAreaWithColor);

            // This subscription keeps the view model attached to the rectangle until Dispose
            // removes it.
            _rectangle.Updated += RectangleOnUpdated;
        }

        public bool IsEnabled => _isEnabled.Value;

        public int Value
        {
            get => _value.Get();
            set => _value.Set(value);
        }

        public int? MinValue { get; }
        public int? MaxValue { get; }
        public int StepSize { get; }

        public string Name { get; }

        /// <summary>
        /// Clamps into 0..100: 150 becomes 100, -10 becomes 0, 40 stays 40.
        /// </summary>
        private static int CutOff(int opacity)
        {
            if (opacity > MAX_OPACITY)
                return MAX_OPACITY;

            if (opacity < 0)
                return 0;

            return opacity;
        }

        private void RectangleOnUpdated()
        {
            _isEnabled.Refresh();
        }

        /// <summary>
        /// Unsubscribes before disposing the value field.
        /// </summary>
        public void Dispose()
        {
            _rectangle.Updated -= RectangleOnUpdated;
            _value.Dispose();
        }
    }
}
