using Common.Domain.Trading.Positions;
using Core.Container.Attributes;

namespace Common.ViewModels.ValueSources.Positions
{
    /// <summary>
    /// Single. Each Create call returns a new count source that listens to the repository until
    /// that source is disposed.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ISymbolPositionsCountValueSourceFactory))]
    public class SymbolPositionsCountValueSourceFactory : ISymbolPositionsCountValueSourceFactory
    {
        private readonly IPositionRepository _positionRepository;

        public SymbolPositionsCountValueSourceFactory(IPositionRepository positionRepository)
        {
            _positionRepository = positionRepository;
        }

        public IPositionsCountValueSource Create(string symbolName)
        {
            return new PositionsCountValueSource(symbolName, _positionRepository);
        }
    }
}
