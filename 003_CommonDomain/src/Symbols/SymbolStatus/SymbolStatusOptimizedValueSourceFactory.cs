using Common.Domain.ReferenceCounter;
using Common.Domain.ValueSources;
using Core.Container.Attributes;

namespace Common.Domain.Symbols.SymbolStatus
{
    /// <summary>
    /// All value sources of one symbol share a single heavy source; it is built for the first one
    /// and disposed with the last one.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ISymbolStatusOptimizedValueSourceFactory))]
    public class SymbolStatusOptimizedValueSourceFactory : ISymbolStatusOptimizedValueSourceFactory
    {
        private readonly ISymbolStatusHeavyValueSourceFactory _heavyValueSourceFactory;
        private readonly IReferenceCounter<ISymbol, IValueSourcePerDependency<ISymbolStatus>> _sharedValueSources;

        public SymbolStatusOptimizedValueSourceFactory(ISymbolStatusHeavyValueSourceFactory heavyValueSourceFactory,
            IReferenceCounter<ISymbol, IValueSourcePerDependency<ISymbolStatus>> sharedValueSources)
        {
            _heavyValueSourceFactory = heavyValueSourceFactory;
            _sharedValueSources = sharedValueSources;
        }

        public IValueSourcePerDependency<ISymbolStatus> Create(ISymbol symbolModel)
        {
            return new RwValueSource<ISymbolStatus>(_sharedValueSources.GetOrCreate(symbolModel, _heavyValueSourceFactory.Create));
        }
    }
}
