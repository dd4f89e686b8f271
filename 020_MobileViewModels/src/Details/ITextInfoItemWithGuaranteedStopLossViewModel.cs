/*
 * A detail row with a string header and value plus a guaranteed stop-loss flag.
 */
namespace Mobile.ViewModels.Details
{
    public interface ITextInfoItemWithGuaranteedStopLossViewModel : IInfoItemViewModel
    {
        bool IsGuaranteedStopLoss { get; }

        string Header { get; }

        string Value { get; }
    }
}
