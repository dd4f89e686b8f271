/*
 * Holds the date range shown on the X axis of the ROI chart in a mutable thread-safe field. Each
 * set passes the property name to the field. Dispose disposes the field.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes
{
    [Export(InstanceKind.PerDependency, typeof(IAxisXViewModel))]
    public class AxisXViewModel : ViewModel, IAxisXViewModel
    {
        private readonly IMobileThreadSafeField<MinMax<DateTime>> _minMaxField;

        public AxisXViewModel()
        {
            // The field is created with this view model as its owner.
            _minMaxField = MobileThreadSafeFields.CreateMutable<MinMax<DateTime>>(this);
        }

        public MinMax<DateTime> MinMax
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
