/*
 * Creates symbol status value sources. A live source for a symbol comes from the optimized
 * factory, and a constant source always yields an AbsentSymbolStatus.
 */
using Common.Domain.ValueSources;
using Core.Container.Attributes;

namespace Common.Domain.Symbols.SymbolStatus.Factories
{
    [Export(InstanceKind.Single, typeof(ISymbolStatusValueSourceFactory))]
    public class SymbolStatusValueSourceFactory : ISymbolStatusValueSourceFactory
    {
        private readonly ISymbolStatusOptimizedValueSourceFactory _optimizedValueSourceFactory;

        public SymbolStatusValueSourceFactory(ISymbolStatusOptimizedValueSourceFactory optimizedValueSourceFactory)
        {
            _optimizedValueSourceFactory = optimizedValueSourceFactory;
        }

        public IValueSourcePerDependency<ISymbolStatus> CreateValueSource(ISymbol symbolModel)
        {
            // Delegates entirely; each call gets whatever the optimized factory returns.
            return _optimizedValueSourceFactory.Create(symbolModel);
        }

        public IValueSourcePerDependency<ISymbolStatus> CreateAbsentConstantValueSource()
        {
            // Builds a new absent status and a new constant source on each call.
            return ConstantValueSource.From<ISymbolStatus>(new AbsentSymbolStatus());
        }
    }
}
