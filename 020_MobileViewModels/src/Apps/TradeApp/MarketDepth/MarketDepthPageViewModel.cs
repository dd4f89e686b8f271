/*
 * Page that shows the standard market depth for one symbol and offers a create order action
 * button. Navigation passes in the symbol id and name. InitializeAsync waits for the symbol
 * repository to be ready, looks up the symbol by id, and only then builds the row collection from
 * it. The create order parameters use only the name passed in, not the symbol that was looked up.
 */
using System.Threading.Tasks;
using Common.Domain.Extensions;
using Common.Domain.Promises;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Promises;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Main.ActionButton;

namespace Mobile.ViewModels.Apps.TradeApp.MarketDepth
{
    [Export(InstanceKind.PerDependency, typeof(IMarketDepthPageViewModel), typeof(MarketDepthPageViewModel))]
    public class MarketDepthPageViewModel : PageViewModel<MarketDepthViewModelParameter>, IMarketDepthPageViewModel
    {
        private readonly IMarketDepthItemsCollectionViewModelFactory _marketDepthItemsCollectionViewModelFactory;
        private readonly ISymbolRepository _symbolRepository;
        private long _symbolId;
        private string _symbolName;

        public MarketDepthPageViewModel(IMainThreadDispatcher mainThreadDispatcher, IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            ICreateOrderActionButtonCommandFactory createOrderActionButtonCommandFactory, IMarketDepthItemsCollectionViewModelFactory marketDepthItemsCollectionViewModelFactory,
            ISymbolRepository symbolRepository)
            : base(mainThreadDispatcher, privateCancellationTokenFactory)
        {
            _marketDepthItemsCollectionViewModelFactory = marketDepthItemsCollectionViewModelFactory;
            _symbolRepository = symbolRepository;
            // The factory gets a callback rather than a value, so the parameters are read when the
            // button is used and pick up the name stored during initialization; before that point
            // the name is null.
            ActionButtonCommand = createOrderActionButtonCommandFactory.Create(GetCreateOrderNavigationParameters);
        }

        public override string Title => MobileStrings.DepthOfMarketStandard;
        public override string AnalyticScreenId => "StandardMarketDepth";
        public IMarketDepthItemsCollectionViewModel CollectionViewModel { get; private set; }
        public ActionButtonCommand ActionButtonCommand { get; }

        protected override async Task InitializeAsync(MarketDepthViewModelParameter parameters, IPublicCancellationToken cancellationToken)
        {
            await base.InitializeAsync(parameters, cancellationToken);
            _symbolName = parameters.SymbolName;
            _symbolId = parameters.SymbolId;
            // The lookup by id below runs only after the repository reports ready, and both waits
            // receive the page's cancellation token.
            await _symbolRepository.ReadyAsync(cancellationToken);

            var symbolModelPromiseResult = await _symbolRepository.GetSymbolModelById(_symbolId, cancellationToken);
            // Stays null until initialization completes, which is why Dispose uses a null check; the
            // view may have bound before, so the change is raised.
            CollectionViewModel = _marketDepthItemsCollectionViewModelFactory.Create(symbolModelPromiseResult.SymbolModel);
            RaisePropertyChanged(nameof(CollectionViewModel));
        }

        private CreateOrderViewModelParameters GetCreateOrderNavigationParameters()
        {
            return new CreateOrderViewModelParameters {SymbolName = _symbolName};
        }

        public override void Dispose()
        {
            // The button command and the collection are disposed before the base class, so the
            // collection detaches from the repository and book events it subscribed to.
            ActionButtonCommand.Dispose();
            CollectionViewModel?.Dispose();
            base.Dispose();
        }
    }
}
