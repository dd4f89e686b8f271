/*
 * Keeps a size context in step with the stored default size of the current symbol. When the UI
 * size kind source is invalidated, the context is reset to the stored default. When the context
 * value changes to something other than that default, the new value is saved as the symbol's
 * default. Both subscriptions are made in the constructor. Dispose removes them and disposes the
 * size kind source created here.
 */
using Common.Domain.Symbols;
using Common.Domain.Sizes;
using Core.Container;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.Sizes;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence
{
    public class SizePersistenceService : ISizePersistenceService
    {
        private readonly ISymbolContext _symbolContext;
        private readonly ISymbolDefaultSizeService _defaultSizeService;
        private readonly ISizeContext _sizeContext;
        private readonly IUISizeKindValueSource _sizeKindValueSource;

        public SizePersistenceService(ISizeContext sizeContext, ISymbolContext symbolContext, ISymbolDefaultSizeService defaultSizeService, IFactory<ISymbolContext, IUISizeKindValueSource> sizeKindValueSourceFactory)
        {
            _sizeContext = sizeContext;
            _symbolContext = symbolContext;
            _defaultSizeService = defaultSizeService;
            _sizeContext.ValueChanged += OnSizeContextValueChanged;
            _sizeKindValueSource = sizeKindValueSourceFactory.Create(_symbolContext);
            // Subscribed after the kind source is created from the same symbol context, so it
            // reacts to size kind changes for the symbol in that context.
            _sizeKindValueSource.Invalidated += OnSizeKindInvalidated;
        }

        private ISymbol CurrentSymbolModel => _symbolContext.Value;
        
        private void OnSizeKindInvalidated()
        {
            // When the size kind changes, for example from Lot to Unit, the old value may be in
            // the wrong kind, so it is replaced by the stored default.
            _sizeContext.Value = GetDefaultSize();
        }
        
        private void OnSizeContextValueChanged()
        {
            // A size equal to the stored default, such as the one OnSizeKindInvalidated has just
            // applied, is not written back.
            if (GetDefaultSize() == _sizeContext.Value)
            {
                return;
            }
            _defaultSizeService.SetDefaultSize(CurrentSymbolModel, _sizeContext.Value);
        }
        
        private Size GetDefaultSize()
        {
            return _defaultSizeService.GetDefaultSize(CurrentSymbolModel);
        }
        
        public void Dispose()
        {
            _sizeContext.ValueChanged -= OnSizeContextValueChanged;
            _sizeKindValueSource.Invalidated -= OnSizeKindInvalidated;
            // The kind source was created by this instance, so it is disposed here; the passed-in
            // contexts are not.
            _sizeKindValueSource.Dispose();
        }
    }
}
