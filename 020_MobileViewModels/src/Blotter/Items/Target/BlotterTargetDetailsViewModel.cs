/*
 * Reuses the target details screen for the blotter. Every constructor input except the toolbar
 * provider goes unchanged to the base details view model. The only change is the toolbar:
 * ToolbarItems hides the base member and returns the list from a blotter-specific provider. The
 * class is registered per dependency, so each resolution gets its own instance.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Exceptions;
using Core.Mapper;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using Mobile.ViewModels.Chart.Targets.Details;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Targets.Trade;
using Mobile.ViewModels.TabToolbarItems;
using System.Collections.Generic;

namespace Mobile.ViewModels.Blotter.Items.Target
{
    [Export(InstanceKind.PerDependency, typeof(IBlotterTargetDetailsViewModel))]
    public class BlotterTargetDetailsViewModel : TargetDetailsViewModel, IBlotterTargetDetailsViewModel
    {
        private readonly IBlotterTargetToolbarItemsProvider _toolbarItemsProvider;

        public BlotterTargetDetailsViewModel(ISymbolContext symbolContext, ITargetContext targetContext,
            IFactory<string, IImageViewModel> imageViewModelFactory,
            ITargetTradeViewModelFactory targetTradeViewModelFactory, IUserTimeStringWithOffsetProvider userTimeStringWithOffsetProvider, IBlotterTargetToolbarItemsProvider toolbarItemsProvider) :
            base(symbolContext, targetContext, imageViewModelFactory, targetTradeViewModelFactory,
                userTimeStringWithOffsetProvider)
        {
            _toolbarItemsProvider = toolbarItemsProvider;
        }

        /// <summary>
        /// Because this uses new rather than override, code that holds the object as the base type
        /// still sees the base toolbar. Only access through this type or its interface gets the
        /// provider's items.
        /// </summary>
        public new IReadOnlyList<IToolbarItemViewModel> ToolbarItems => _toolbarItemsProvider.TabToolbarItemViewModelCollection;
    }
}
