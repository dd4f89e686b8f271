/*
 * Pairs a volume with its measurement unit for display. The text is computed once in the
 * constructor with the "G29" format, which drops trailing zeros, so 1.50m shows as "1.5".
 */
namespace Common.ViewModels.Orders.Volume
{
    using System;

    public class PredefinedVolume : IPredefinedValue, IDisposable
    {
        public PredefinedVolume(decimal value, string measurementUnits)
        {
            MeasurementUnits = measurementUnits;
            Value = value;
            StringValue = Value.ToString("G29");
        }

        public decimal Value { get; }

        public string StringValue { get; }

        public string MeasurementUnits { get; }

        public override string ToString()
        {
            return StringValue;
        }

        public void Dispose()
        {
        }
    }
}
