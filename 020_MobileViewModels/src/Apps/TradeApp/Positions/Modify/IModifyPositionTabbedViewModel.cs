/*
 * Describes the tabbed page for modifying a position. It combines tab hosting, async
 * initialization, validation, a title and an action button, and exposes the position context view
 * model.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify
{
    using Analytic;
    using CId;
    using Domain.Async;
    using Common.Domain.Trading.Positions;
    using MvvmCross.Core.Platform;
    using Navigation;
    using Mobile.ViewModels.Tabs;
    using Validation;
    using Main.ActionButton;

    public interface IModifyPositionTabbedViewModel : ITabbedPageViewModel, IAnalyticIdProvider, IAsyncInitialization, ITitleProvider, IViewModelWithValidation, IActionButtonOwner
    {
        IPositionContextViewModel PositionViewModel { get; }
    }
}
