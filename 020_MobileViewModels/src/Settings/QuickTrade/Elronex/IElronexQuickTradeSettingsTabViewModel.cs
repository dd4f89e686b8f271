namespace Mobile.ViewModels.Settings.QuickTrade.Elronex
{
    /// <summary>
    /// Elronex variant of the quick trade tab with market order and protection flags.
    /// </summary>
    public interface IElronexQuickTradeSettingsTabViewModel : IQuickTradeSettingsTabViewModel
    {
        bool IsMarketOrderEnabled { get; set; }

        bool IsProtectionVisible { get; }

        bool IsMarketOrderDescriptionVisible { get; }

        bool IsStopLossEnabled { get; }

        bool IsTakeProfitEnabled { get; }
    }
}
