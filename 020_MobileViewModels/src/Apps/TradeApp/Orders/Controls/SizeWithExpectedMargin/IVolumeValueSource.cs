/*
 * Supplies the volume as a read-only string value, declaring no members itself.
 */
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin
{
    public interface IVolumeValueSource : IValueSource<string>
    {
    }
}
