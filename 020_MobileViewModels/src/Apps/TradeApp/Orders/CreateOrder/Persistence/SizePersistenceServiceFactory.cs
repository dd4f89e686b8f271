/*
 * Singleton factory holding the shared default-size service and the size kind source factory. Each
 * Create call builds a new SizePersistenceService for the given size and symbol contexts. Because
 * that service subscribes to the size context and creates its own size kind source, each instance
 * must be disposed by whoever created it.
 */
using Common.Domain.Symbols;
using Common.Domain.Sizes;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.PendingOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders.Sizes;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence
{
    [Export(InstanceKind.Single, typeof(ISizePersistenceServiceFactory))]
    public class SizePersistenceServiceFactory : ISizePersistenceServiceFactory
    {
        private readonly ISymbolDefaultSizeService _defaultSizeService;
        private readonly IFactory<ISymbolContext, IUISizeKindValueSource> _sizeKindValueSourceFactory;

        public SizePersistenceServiceFactory(ISymbolDefaultSizeService defaultSizeService, IFactory<ISymbolContext, IUISizeKindValueSource> sizeKindValueSourceFactory)
        {
            _defaultSizeService = defaultSizeService;
            _sizeKindValueSourceFactory = sizeKindValueSourceFactory;
        }


        public ISizePersistenceService Create(ISizeContext sizeContext, ISymbolContext symbolContext)
        {
            // A new instance every call, so two tabs with different contexts never share
            // subscriptions.
            return new SizePersistenceService(
                sizeContext,
                symbolContext,
                _defaultSizeService,
                _sizeKindValueSourceFactory
            );
        }
    }
}
