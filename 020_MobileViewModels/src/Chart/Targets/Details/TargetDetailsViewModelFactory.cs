/*
 * Creates the target details screen view model from a symbol context and a target context,
 * supplying the image factory, trade factory and time provider held since construction. One
 * factory exists per lifetime scope, and each Create returns a new TargetDetailsViewModel that the
 * caller owns.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using Mobile.Domain.Context;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Targets.Trade;
namespace Mobile.ViewModels.Chart.Targets.Details
{
    [Export(InstanceKind.PerLifetimeScope, typeof(ITargetDetailsViewModelFactory))]
    public class TargetDetailsViewModelFactory : ITargetDetailsViewModelFactory
    {
        private readonly IFactory<string, IImageViewModel> _imageViewModelFactory;
        private readonly ITargetTradeViewModelFactory _targetTradeViewModelFactory;
        private readonly IUserTimeStringWithOffsetProvider _userTimeStringWithOffsetProvider;

        public TargetDetailsViewModelFactory(IFactory<string, IImageViewModel> imageViewModelFactory,
                                             ITargetTradeViewModelFactory targetTradeViewModelFactory,
                                             IUserTimeStringWithOffsetProvider userTimeStringWithOffsetProvider)
        {
            _imageViewModelFactory = imageViewModelFactory;
            _targetTradeViewModelFactory = targetTradeViewModelFactory;
            _userTimeStringWithOffsetProvider = userTimeStringWithOffsetProvider;
        }

        /// <summary>
        /// The symbol context may be null, in which case TargetDetailsViewModel skips trading, but
        /// the target context must already hold a target.
        /// </summary>
        public ITargetDetailsViewModel Create(ISymbolContext symbolContext, ITargetContext targetContext)
        {
            return new TargetDetailsViewModel(symbolContext, targetContext, _imageViewModelFactory, _targetTradeViewModelFactory, _userTimeStringWithOffsetProvider);
        }
    }
}
