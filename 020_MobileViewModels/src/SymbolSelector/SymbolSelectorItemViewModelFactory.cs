/*
 * Creates selector rows for symbols, giving each one the status-source factory and fail service
 * this factory received.
 */
using Common.Domain.Symbols;
using Common.Domain.Symbols.SymbolStatus.Factories;
using Core.Container.Attributes;
using Core.Framework.Extension.Application;

namespace Mobile.ViewModels.SymbolSelector
{
    /// <summary>
    /// Registered as a single shared instance, but each Create call builds a new row. The caller
    /// owns that row and must dispose it.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ISymbolSelectorItemViewModelFactory))]
    public sealed class SymbolSelectorItemViewModelFactory : ISymbolSelectorItemViewModelFactory
    {
        private readonly IDevFailService _devFailService;
        private readonly ISymbolStatusValueSourceFactory _symbolStatusValueSourceFactory;

        public SymbolSelectorItemViewModelFactory(ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory, IDevFailService devFailService)
        {
            _symbolStatusValueSourceFactory = symbolStatusValueSourceFactory;
            _devFailService = devFailService;
        }

        public ISymbolSelectorItemViewModel Create(ISymbol symbolModel)
        {
            return new SymbolSelectorItemViewModel(symbolModel, _symbolStatusValueSourceFactory, _devFailService);
        }
    }
}
