/*
 * Builds a size context for a symbol, seeded with the default size that ISymbolDefaultSizeService
 * reports for it; every call returns a new SizeContext.
 */
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Common.Domain.Symbols;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Sizes
{
    /// <summary>
    /// Registered as a single instance, and it keeps no per-symbol state.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ISizeContextFactory))]
    public class SizeContextFactory : ISizeContextFactory
    {
        private readonly ISymbolDefaultSizeService _symbolDefaultSizeService;

        public SizeContextFactory(ISymbolDefaultSizeService symbolDefaultSizeService)
        {
            _symbolDefaultSizeService = symbolDefaultSizeService;
        }

        public ISizeContext Create(ISymbol symbolModel)
        {
            var defaultSize = _symbolDefaultSizeService.GetDefaultSize(symbolModel);

            return new SizeContext(defaultSize);
        }
    }
}
