/*
 * Wraps a domain point as a view model whose Price and DateTime are held in mobile thread-safe
 * fields, seeded from the point's values at construction. Each field is created with a delegate
 * that assigns into the point, and the point's update events push fresh values back through the
 * same properties. Dispose detaches those handlers before disposing the fields.
 */
using System;
using System.Diagnostics;
using Common.ViewModels.Threading;
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.Chart.Panels.Drawings
{
    [DebuggerDisplay("Price: {Price} DateTime: {DateTime}")]
    [Export(InstanceKind.PerDependency, "Chart", typeof(IPointViewModel))]
    public class PointViewModel : ViewModel, IPointViewModel
    {
        private readonly IMobileThreadSafeField<DateTime?> _dateTimeField;
        private readonly IPoint _point;
        private readonly IMobileThreadSafeField<double?> _priceField;

        public PointViewModel(IPoint point)
        {
            _point = point;
            // The delegate writes the field's new value into the domain point, so setting Price
            // from the view updates the model.
            _priceField = MobileThreadSafeFields.CreateMutable(this, _point.Price, price => { _point.Price = price; });
            _dateTimeField =
                MobileThreadSafeFields.CreateMutable(this, _point.DateTime, dateTime => { _point.DateTime = dateTime; });

            _point.PriceUpdated += OnPriceUpdated;
            _point.DateTimeUpdated += OnDateTimeUpdated;
        }

        public double? Price
        {
            get => _priceField.Get();
            set => _priceField.Set(value);
        }

        public DateTime? DateTime
        {
            get => _dateTimeField.Get();
            set => _dateTimeField.Set(value);
        }

        private void OnPriceUpdated()
        {
            Price = _point.Price;
        }

        private void OnDateTimeUpdated()
        {
            DateTime = _point.DateTime;
        }

        public void Dispose()
        {
            // Handlers are removed first so a late point event cannot set a field that has already
            // been disposed.
            _point.PriceUpdated -= OnPriceUpdated;
            _point.DateTimeUpdated -= OnDateTimeUpdated;

            _priceField.Dispose();
            _dateTimeField.Dispose();
        }
    }
}
