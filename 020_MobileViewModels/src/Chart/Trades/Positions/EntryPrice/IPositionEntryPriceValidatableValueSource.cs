/*
 * Gives the position entry price validatable source its own type, adding no members.
 */
namespace Mobile.ViewModels.Chart.Trades.Positions.EntryPrice
{
    public interface IPositionEntryPriceValidatableValueSource : IEntryPriceValidatableValueSource
    {
    }
}
