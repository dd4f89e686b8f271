/*
 * Holds the value range of the ROI chart's Y axis in a mutable thread-safe field, together with
 * the label format for axis values. Each set passes the property name to the field, and Dispose
 * disposes the field.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes
{
    [Export(InstanceKind.PerDependency, typeof(IAxisYViewModel))]
    public class AxisYViewModel : ViewModel, IAxisYViewModel
    {
        #region Constants

        /// <summary>
        /// Three-section .NET format for positive, negative and zero values. The % sits outside the
        /// placeholder, so it is a literal and the value is not multiplied by 100. Examples: 3.456
        /// gives "+3.46%", -1.2 gives "-1.20%" and 0 gives "+0.00%".
        /// </summary>
        public string FormatText { get; } = "{0:+0.00;-0.00;+0.00}%";

        #endregion

        private readonly IMobileThreadSafeField<MinMax> _minMaxField;

        public AxisYViewModel()
        {
            _minMaxField = MobileThreadSafeFields.CreateMutable<MinMax>(this);
        }

        public MinMax MinMax
        {
            get => _minMaxField.Get();
            set => _minMaxField.Set(value, nameof(MinMax));
        }

        public void Dispose()
        {
            _minMaxField.Dispose();
        }
    }
}
