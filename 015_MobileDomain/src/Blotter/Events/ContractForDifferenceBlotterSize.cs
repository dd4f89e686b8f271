namespace Mobile.Domain.Blotter.Events
{
    /// <summary>
    /// CFD position size given as a volume, together with its measurement units.
    /// </summary>
    public sealed class ContractForDifferenceBlotterSize : IBlotterSize
    {
        public ContractForDifferenceBlotterSize(decimal volume, string measurementUnits)
        {
            Volume = volume;
            MeasurementUnits = measurementUnits;
        }

        public string MeasurementUnits { get; }
        public decimal Volume { get; }
    }
}
