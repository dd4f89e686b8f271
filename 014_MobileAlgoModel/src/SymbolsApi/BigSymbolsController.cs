/*
 * Answers InitializeSymbolsMessage with the ordered names of enabled symbols, waiting for the
 * light symbol repository to load first if it is not ready. The constructor builds the settings
 * and subscription sub-controllers from factories and gives them the same dispatcher and provider.
 * Tick is forwarded to the subscription controller, and Dispose tears down both sub-controllers.
 */
using System;
using System.Linq;
using Common.Domain.Repositories;
using Mobile.CrossDomain.Dispatchers;
using Mobile.CrossDomain.Messages.SymbolsApi;
using Core.Container;
using Core.Container.Attributes;

namespace Mobile.AlgoModel.SymbolsApi
{
    [Export(InstanceKind.PerDependency, typeof (IBigSymbolsController))]
    public class BigSymbolsController : IBigSymbolsController
    {
        private readonly ILazyLightSymbolRepository _lightSymbolRepository;
        private readonly IMessageDispatcher _messageDispatcher;
        private readonly IBigSymbolSettingsController _symbolSettingsController;
        private readonly IBigSymbolSubscriptionController _symbolSubscriptionController;

        public BigSymbolsController(IMessageDispatcher messageDispatcher, IBigSymbolProvider bigSymbolProvider,
            ILazyLightSymbolRepository lightSymbolRepository,
            IFactory<IMessageDispatcher, IBigSymbolProvider, IBigSymbolSettingsController> symbolSettingsControllerFactory,
            IFactory<IMessageDispatcher, IBigSymbolProvider, IBigSymbolSubscriptionController>
                symbolSubscriptionControllerFactory)
        {
            _messageDispatcher = messageDispatcher;
            _lightSymbolRepository = lightSymbolRepository;
            _messageDispatcher.Subscribe<InitializeSymbolsMessage>(OnInitialize);
            // Both sub-controllers share this dispatcher, so they answer their own message types
            // on the same channel this controller uses.
            _symbolSettingsController = symbolSettingsControllerFactory.Create(_messageDispatcher, bigSymbolProvider);
            _symbolSubscriptionController = symbolSubscriptionControllerFactory.Create(_messageDispatcher,
                bigSymbolProvider);
        }

        /// <summary>
        /// The handlers are stored on the subscription controller itself; this controller keeps no
        /// list of its own.
        /// </summary>
        public event Action Tick
        {
            add { _symbolSubscriptionController.Tick += value; }
            remove { _symbolSubscriptionController.Tick -= value; }
        }

        private void OnInitialize(InitializeSymbolsMessage message)
        {
            if (_lightSymbolRepository.IsReady)
            {
                InitializeInternal();
                return;
            }
            // This is a one-shot handler that detaches itself in OnLightSymbolRepositoryReady
            // before building the reply.
            _lightSymbolRepository.Ready += OnLightSymbolRepositoryReady;
            _lightSymbolRepository.LoadItemsIfNeeded();
        }

        private void OnLightSymbolRepositoryReady()
        {
            _lightSymbolRepository.Ready -= OnLightSymbolRepositoryReady;
            InitializeInternal();
        }

        private void InitializeInternal()
        {
            // Names are sorted by asset class number, then category number, then symbol number,
            // and finally by name; two symbols whose numbers all match end up in name order.
            var symbolNames = _lightSymbolRepository.EnabledSymbols.OrderBy(symbol=>symbol.AssetClass.SortingNumber)
                .ThenBy(symbol=>symbol.SymbolCategory.SortingNumber).ThenBy(symbol => symbol.SortingNumber)
                .ThenBy(symbol => symbol.Name).Select(symbol => symbol.Name).ToArray();
            _messageDispatcher.SendMessage(new InitializedSymbolsDataMessage {SymbolNames = symbolNames});
        }

        public void Dispose()
        {
            // This detaches the ready handler in case disposal happens while the controller is
            // still waiting for the repository.
            _lightSymbolRepository.Ready -= OnLightSymbolRepositoryReady;
            _messageDispatcher.Unsubscribe<InitializeSymbolsMessage>(OnInitialize);
            _symbolSettingsController.Dispose();
            _symbolSubscriptionController.Dispose();
        }
    }
}
