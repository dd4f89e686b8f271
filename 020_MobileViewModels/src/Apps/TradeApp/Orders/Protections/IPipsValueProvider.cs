/*
 * Exposes a decimal pips value and a PipsChanged event that carries no arguments, so listeners
 * read PipsValue again.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Orders.Protections
{
    using System;

    public interface IPipsValueProvider
    {
        decimal PipsValue { get; }
        event Action PipsChanged;
    }
}
