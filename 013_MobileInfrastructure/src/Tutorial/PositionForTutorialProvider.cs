/*
 * Finds the position opened for the tutorial on the symbol the tutorial selected. It raises
 * Updated when either the open positions or the selected symbol change, so listeners can call Get
 * again. Readiness comes from the base wrapper, which is given the position repository. Get may
 * only be called once the provider is ready, and Dispose detaches both event handlers before
 * disposing the base.
 */
using System;
using System.Linq;
using Common.Domain.Application.Ready;
using Common.Domain.Trading.Positions;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.Persistence;

namespace Mobile.Infrastructure.Tutorial
{
    [Export(InstanceKind.Single, typeof(IPositionForTutorialProvider))]
    public class PositionForTutorialProvider : ReadyStatusWrapper, IPositionForTutorialProvider
    {
        private readonly IPositionRepository _positionRepository;
        private readonly ITutorialPersistenceService _tutorialPersistenceService;
        public event Action Updated;
        public PositionForTutorialProvider(IPositionRepository positionRepository, ITutorialPersistenceService tutorialPersistenceService) : base(positionRepository)
        {
            _positionRepository = positionRepository;
            _tutorialPersistenceService = tutorialPersistenceService;
            _positionRepository.Positions.Changed += OnPositionsChanged;
            _tutorialPersistenceService.SelectedSymbolForPositionChanged += OnSelectedSymbolForPositionChanged;
        }

        public IPosition Get()
        {
            if (!IsReady)
            {
                // Callers must await readiness first, as GetPositionOrMoveToFinishedStateService
                // does.
                throw new InvalidOperationException("PositionForTutorialProvider is not Ready");
            }

            if (_tutorialPersistenceService.SelectedSymbolForPosition == null)
            {
                return null;
            }
            
            // Matching uses the literal label "Tutorial" and a symbol name equal to the persisted
            // selection. Positions on other symbols or with other labels are ignored.
            var positions = _positionRepository.Positions.Where(p =>
                p.Label == "Tutorial" && p.Symbol.Name == _tutorialPersistenceService.SelectedSymbolForPosition).ToList();
            if (positions.Any() == false)
            {
                return null;
            }
            
            // The newest position by OpenTime wins. Positions sharing the latest open time resolve
            // to the first in repository order.
            var maxDate = positions.Max(p => p.OpenTime);
            return positions.First(p => p.OpenTime == maxDate);
        }

        private void OnSelectedSymbolForPositionChanged()
        {
            Updated.Raise();
        }
        
        private void OnPositionsChanged()
        {
            Updated.Raise();
        }

        public override void Dispose()
        {
            _positionRepository.Positions.Changed -= OnPositionsChanged;
            _tutorialPersistenceService.SelectedSymbolForPositionChanged -= OnSelectedSymbolForPositionChanged;
            base.Dispose();
        }
    }
}
