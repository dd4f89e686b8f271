/*
 * Creates position range value sources and hands each one the shared position repository.
 */
using Common.Domain.Trading.Positions;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Chart.Services
{
    [Export(InstanceKind.Single, "Chart", typeof(IMainThreadPositionMinMaxValueSourceFactory))]
    public class MainThreadPositionMinMaxValueSourceFactory : IMainThreadPositionMinMaxValueSourceFactory
    {
        private readonly IPositionRepository _positionRepository;

        public MainThreadPositionMinMaxValueSourceFactory(IPositionRepository positionRepository)
        {
            _positionRepository = positionRepository;
        }

        /// <summary>
        /// Each call returns a new instance. The id may be null, in which case the source yields no
        /// range.
        /// </summary>
        public IMainThreadPositionMinMaxValueSource Create(long? positionId, bool scaleToFitPosition) => new MainThreadPositionMinMaxValueSource(positionId, scaleToFitPosition, _positionRepository);
    }
}
