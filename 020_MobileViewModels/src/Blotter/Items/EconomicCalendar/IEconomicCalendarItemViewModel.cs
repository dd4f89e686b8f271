/*
 * Adds to IBlotterItemViewModel the get-only data of an economic calendar entry: display strings,
 * its news info and two navigation commands, one for affected symbols and one for details.
 */
using Mobile.ViewModels.Apps.TradeApp.News;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Blotter.Items.EconomicCalendar
{
    public interface IEconomicCalendarItemViewModel : IBlotterItemViewModel
    {
        INewsInfoViewModel NewsInfoViewModel { get; }
        string Currency { get; }
        string CountryCode { get; }
        INavigationCommand ShowAffectedSymbolsCommand { get; }
        INavigationCommand ShowDetailsCommand { get; }
        string Title { get; }
    }
}
