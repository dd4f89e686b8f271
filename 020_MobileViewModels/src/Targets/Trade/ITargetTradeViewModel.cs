/*
 * Target trade panel that combines protections, buy and sell commands, a size editor with a
 * description, quotes, a tap trade mode and a nullable rising flag. Its Activate and Deactivate
 * calls are separate from disposal.
 */
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.ViewModels.Services;
using Common.ViewModels.Threading;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Symbols.Trade.Quotes;
using System;

namespace Mobile.ViewModels.Targets.Trade
{
    public interface ITargetTradeViewModel : IViewModelWithRaisePropertyChanged, IDisposable
    {
        ITargetProtectionsViewModel ProtectionsViewModel { get; }
        IMobileCommand BuyCommand { get; }
        IMobileCommand SellCommand { get; }
        ISizeViewModelWithDescription SizeViewModel { get; }
        ISymbolTradeQuotesViewModel QuotesViewModel { get; }
        bool? IsRising { get; }
        TapTradeMode TapTradeMode { get; }
        void Activate();
        void Deactivate();
    }
}
