/*
 * Builds the full list of property providers for one symbol by running every factory that the
 * injected configuration exposes, in the order the configuration gives them.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Symbols;
using Core.Container.Attributes;

namespace Common.ViewModels.SymbolInfo.Providers.Factories
{
    [Export(InstanceKind.Single, typeof(ISymbolInfoProvidersFactory))]
    public class SymbolInfoProvidersFactory : ISymbolInfoProvidersFactory
    {
        private readonly ISymbolInfoProvidersFactoryConfiguration _configuration;

        public SymbolInfoProvidersFactory(ISymbolInfoProvidersFactoryConfiguration configuration)
        {
            _configuration = configuration;
        }

        public IEnumerable<ISymbolPropertiesProvider> Create(ISymbol symbolModel)
        {
            // ToArray creates each provider once, right away, so enumerating the result again does
            // not build a second set of providers.
            return _configuration.AllFactories
                .Select(factory => factory.Create(symbolModel))
                .ToArray();
        }
    }
}
