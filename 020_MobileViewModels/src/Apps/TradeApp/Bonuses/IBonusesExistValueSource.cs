/*
 * Supplies a non-nullable flag value; the interface itself declares no members.
 */
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Bonuses
{
    public interface IBonusesExistValueSource : IValueSource<bool>
    {
    }
}
