/*
 * Builds blotter target detail view models from a caller's symbol context and target context. It
 * adds the image factory, trade factory, time provider and blotter toolbar items provider held
 * since construction. The class is registered as a single instance, so every view model it creates
 * shares those four dependencies.
 */
using Core.Container;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using Mobile.ViewModels.Blotter.Items.Target;
using Mobile.Domain.Context;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Targets.Trade;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Chart.Targets.Details
{
    [Export(InstanceKind.Single, typeof(IBlotterTargetDetailsViewModelFactory))]
    public class BlotterTargetDetailsViewModelFactory : IBlotterTargetDetailsViewModelFactory
    {
        private readonly IFactory<string, IImageViewModel> _imageViewModelFactory;
        private readonly ITargetTradeViewModelFactory _targetTradeViewModelFactory;
        private readonly IBlotterTargetToolbarItemsProvider _toolbarItemsProvider;
        private readonly IUserTimeStringWithOffsetProvider _userTimeStringWithOffsetProvider;

        public BlotterTargetDetailsViewModelFactory(IFactory<string, IImageViewModel> imageViewModelFactory,
                                                    ITargetTradeViewModelFactory targetTradeViewModelFactory,
                                                    IUserTimeStringWithOffsetProvider userTimeStringWithOffsetProvider,
                                                    IBlotterTargetToolbarItemsProvider toolbarItemsProvider)
        {
            _imageViewModelFactory = imageViewModelFactory;
            _targetTradeViewModelFactory = targetTradeViewModelFactory;
            _userTimeStringWithOffsetProvider = userTimeStringWithOffsetProvider;
            _toolbarItemsProvider = toolbarItemsProvider;
        }

        /// <summary>
        /// Unlike TargetDetailsViewModelFactory, this passes a toolbar items provider and returns
        /// the blotter-specific interface. The order of the arguments must match the
        /// BlotterTargetDetailsViewModel constructor.
        /// </summary>
        public IBlotterTargetDetailsViewModel Create(ISymbolContext symbolContext, ITargetContext targetContext)
        {
            return new BlotterTargetDetailsViewModel(symbolContext,
                                                     targetContext,
                                                     _imageViewModelFactory,
                                                     _targetTradeViewModelFactory,
                                                     _userTimeStringWithOffsetProvider,
                                                     _toolbarItemsProvider);
        }
    }
}
