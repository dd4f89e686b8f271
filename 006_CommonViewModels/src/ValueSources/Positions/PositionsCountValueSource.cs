/*
 * Counts the positions whose symbol name equals a given name, recounting the whole repository on
 * each calculation. It listens to the repository's item events. It invalidates on a clear, or on
 * an add or remove batch that holds at least one position of that symbol, so changes to other
 * symbols leave it untouched.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Repositories.Collections;
using Common.Domain.Trading.Positions;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Threading;

namespace Common.ViewModels.ValueSources.Positions
{
    public class PositionsCountValueSource : ValueSourcePerDependency<int>, IPositionsCountValueSource,
        IRepositoryItemsEventsListener<IPosition>
    {
        private readonly IPositionRepository _positionRepository;
        private readonly string _symbolName;

        // Main: the watchlist row's calculated field reads it on the app's main thread.
        public PositionsCountValueSource(string symbolName, IPositionRepository positionRepository)
            : base(ThreadKind.Main)
        {
            _symbolName = symbolName;
            _positionRepository = positionRepository;

            _positionRepository.Positions.ItemsEvents.AddListener(this, true);
        }

        protected override int CalculateValue()
        {
            // String == is an ordinal, case-sensitive comparison, so the symbol name has to match
            // exactly.
            return _positionRepository.Positions.Count(position => position.Symbol.Name == _symbolName);
        }

        public override void Dispose()
        {
            // The listener is removed before base.Dispose, so no repository event reaches this
            // source after disposal.
            _positionRepository.Positions.ItemsEvents.RemoveListener(this);

            base.Dispose();
        }

        public void OnCollectionCleared()
        {
            Invalidate();
        }

        public void OnItemsAdded(IReadOnlyCollection<IPosition> items)
        {
            if (items.Any(position => position.Symbol.Name == _symbolName))
            {
                Invalidate();
            }
        }

        public void OnItemsRemoved(IReadOnlyCollection<IPosition> items)
        {
            if (items.Any(position => position.Symbol.Name == _symbolName))
            {
                Invalidate();
            }
        }
    }
}
