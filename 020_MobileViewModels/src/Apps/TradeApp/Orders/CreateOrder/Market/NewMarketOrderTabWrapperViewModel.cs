using System;
using System.Collections.Generic;
using Common.Domain;
using Common.Domain.Symbols.Quotes;
using Common.Domain.ValueSources;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin;
using Mobile.ViewModels.Colors;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Base.MarketRange;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Controls.Base.TakeProfit;
using Mobile.ViewModels.DailyChange;
using Mobile.ViewModels.SymbolSelector;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Tutorial;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market;

[Export(InstanceKind.PerDependency, typeof(IAsyncWrapper<INewMarketOrderTabViewModel>))]
public class NewMarketOrderTabWrapperViewModel : AsyncWrapperBase<INewMarketOrderTabViewModel>, INewMarketOrderTabViewModel
{
    /// <summary>
    /// Wrapping the factory in Lazy defers resolving it until CreateContent first reads Value.
    /// </summary>
    private readonly Lazy<IFactory<INewMarketOrderTabViewModel>> _contentFactoryLazy;

    /// <summary>
    /// An empty collection: the wrapper declares no tutorial steps of its own.
    /// </summary>
    public IEnumerable<Mobile.Domain.Tutorial.TutorialStep> SupportedSteps { get; } = [];

    /// <summary>
    /// The main-thread dispatcher is passed to the base class; only the content factory is stored
    /// here.
    /// </summary>
    public NewMarketOrderTabWrapperViewModel(
        Lazy<IFactory<INewMarketOrderTabViewModel>> contentFactoryLazy,
        IMainThreadDispatcher mainThreadDispatcher,
        IBrokerSpecificColorsConfiguration brokerSpecificColorsConfiguration) : base(mainThreadDispatcher)
    {
        _contentFactoryLazy = contentFactoryLazy;
    }

    /// <summary>
    /// These getters re-read Content on every access, so they return null before the content exists
    /// and the live child view models after it does.
    /// </summary>
    public IMobileSymbolQuotesViewModel? SymbolQuotesViewModel => ((INewOrderTabViewModel?)Content)?.SymbolQuotesViewModel;
    public ISymbolSelectorViewModel? SymbolSelectorViewModel => ((INewOrderTabViewModel?)Content)?.SymbolSelectorViewModel;
    public ISymbolTakeProfitViewModel? TakeProfitViewModel => ((INewOrderTabViewModel?)Content)?.TakeProfitViewModel;
    public ISymbolStopLossViewModel? StopLossViewModel => ((INewOrderTabViewModel?)Content)?.StopLossViewModel;

    /// <summary>
    /// Falls back to Buy while Content is absent, and a value set during that time is not stored
    /// for later.
    /// </summary>
    public TradeSide TradeSide
    {
        get => ((INewOrderTabViewModel?)Content)?.TradeSide ?? TradeSide.Buy;
        set
        {
            if (Content is not null)
                ((INewOrderTabViewModel)Content).TradeSide = value;
        }
    }

    /// <summary>
    /// Like TradeSide, a comment set before the content exists is discarded.
    /// </summary>
    public string? Comment
    {
        get => ((INewOrderTabViewModel?)Content)?.Comment;
        set
        {
            if (Content is not null)
                ((INewOrderTabViewModel)Content).Comment = value;
        }
    }

    public INavigationCommand? PlaceOrderCommand => ((INewOrderTabViewModel?)Content)?.PlaceOrderCommand;
    public IThreadSafeValueSourceViewModel<string>? PlaceOrderButtonDescriptionViewModel => ((INewOrderTabViewModel?)Content)?.PlaceOrderButtonDescriptionViewModel;
    public string? CreateOrderButtonTitle => ((INewOrderTabViewModel?)Content)?.CreateOrderButtonTitle;
    public IDailyChangeValueSourceViewModel? DailyChange => ((INewOrderTabViewModel?)Content)?.DailyChange;
    public ISizeWithExpectedMarginViewModel? SizeWithExpectedMarginViewModel => ((INewOrderTabViewModel?)Content)?.SizeWithExpectedMarginViewModel;
    /// <summary>
    /// Reports false while Content is absent, so selling reads as disabled until the real tab
    /// exists.
    /// </summary>
    public bool IsSellEnabled => ((INewOrderTabViewModel?)Content)?.IsSellEnabled ?? false;
    public IThreadSafeValueSourceViewModel<string>? ChangeHighLowDescriptionViewModel => ((INewOrderTabViewModel?)Content)?.ChangeHighLowDescriptionViewModel;
    public IMarketRangeViewModel? MarketRangeViewModel => Content?.MarketRangeViewModel;
    public bool IsMarketRangeVisible => Content?.IsMarketRangeVisible ?? false;

    /// <summary>
    /// Each call asks the factory for a new tab view model.
    /// </summary>
    protected override INewMarketOrderTabViewModel CreateContent()
    {
        return _contentFactoryLazy.Value.Create();
    }
}
