/*
 * Creates a details view model from a domain autochartist, a symbol name and a method name.
 */
using Mobile.Domain.Autochartist;

namespace Mobile.ViewModels.Apps.TradeApp.Autochartists.Details
{
    public interface IAutochartistDetailsViewModelFactory
    {
        IAutochartistDetailsViewModel Create(IAutochartist autochartist, string symbolName, string methodName);
    }
}
