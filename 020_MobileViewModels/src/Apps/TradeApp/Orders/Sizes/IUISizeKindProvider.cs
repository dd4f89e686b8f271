/*
 * Resolves which UI size kind applies to a given symbol.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Orders.Sizes
{
    using Common.Domain.Sizes;
    using Common.Domain.Symbols;

    public interface IUISizeKindProvider
    {
        UISizeKind GetSizeKind(ISymbol symbolModel);
    }
}
