namespace dorlaTor.API
{
    /// <summary>
    /// An open position as the algorithm sees it. The platform keeps one instance per position
    /// and updates it in place.
    /// </summary>
    public interface Position
    {
        int Id { get; }

        string SymbolName { get; }

        TradeType TradeType { get; }

        double VolumeInUnits { get; }

        bool HasTrailingStop { get; }

        StopTriggerMethod? StopLossTriggerMethod { get; }

        double GrossProfit { get; }

        double NetProfit { get; }
    }
}
