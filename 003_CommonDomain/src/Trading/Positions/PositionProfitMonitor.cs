/*
 * Keeps a handler on ProfitChanged for each position now in the repository and works out totals on
 * demand instead of caching them. The constructor hooks repository list changes and then follows
 * the current positions. Every list change first brings the followed set up to date and then
 * raises Changed, so listeners that re-read totals see the new list. Each total walks the
 * repository's current positions when it is called. Dispose detaches the repository handler and
 * every position handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Trade.Calculations;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Trading.Positions
{
    /// <summary>
    /// Sums the profits of all open positions; a profit that cannot be calculated counts as zero.
    /// Changed is raised when the position list changes or any position's profit changes.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IPositionProfitMonitor))]
    public class PositionProfitMonitor : IPositionProfitMonitor, IDisposable
    {
        private readonly IPositionRepository _positionRepository;
        /// <summary>
        /// The positions that currently carry OnProfitChanged. Because this is a set, a position is
        /// followed at most once.
        /// </summary>
        private readonly HashSet<IPosition> _subscribedPositions = new HashSet<IPosition>();

        public PositionProfitMonitor(IPositionRepository positionRepository)
        {
            _positionRepository = positionRepository;
            _positionRepository.Positions.Changed += OnPositionsChanged;
            SubscribeToPositions();
        }

        public event Action Changed;

        public decimal GetTotalGrossProfit()
        {
            return Sum(profits => profits.GrossProfit);
        }

        public decimal GetTotalNetProfit()
        {
            return Sum(profits => profits.NetProfit);
        }

        public decimal GetTotalNetProfitWithoutClosingCommissions()
        {
            return Sum(profits => profits.NetProfitWithoutClosingCommissions);
        }

        private decimal Sum(Func<IPositionProfits, decimal?> profitSelector)
        {
            // A position with null Profits, or whose selected value is null, adds 0. For example,
            // 5, null and -2 sum to 3, and an empty list gives 0.
            return _positionRepository.Positions.Sum(position => position.Profits == null ? 0m : profitSelector(position.Profits) ?? 0m);
        }

        private void OnPositionsChanged()
        {
            // The followed set is brought up to date before Changed fires, so new positions
            // already report profit changes to listeners reacting to this event.
            SubscribeToPositions();
            Changed.Raise();
        }

        /// <summary>
        /// Follows the profit of exactly the positions now in the repository.
        /// </summary>
        private void SubscribeToPositions()
        {
            var positions = _positionRepository.Positions.ToArray();
            // Except is lazy, so ToArray collects the removed positions first. Removing entries
            // from the set while Except is still reading it would throw.
            foreach (var removedPosition in _subscribedPositions.Except(positions).ToArray())
            {
                removedPosition.ProfitChanged -= OnProfitChanged;
                _subscribedPositions.Remove(removedPosition);
            }

            foreach (var position in positions)
            {
                // Add returns false for a position that is already followed, so its handler is
                // never attached twice.
                if (_subscribedPositions.Add(position))
                {
                    position.ProfitChanged += OnProfitChanged;
                }
            }
        }

        private void OnProfitChanged()
        {
            Changed.Raise();
        }

        public void Dispose()
        {
            _positionRepository.Positions.Changed -= OnPositionsChanged;
            foreach (var position in _subscribedPositions)
            {
                position.ProfitChanged -= OnProfitChanged;
            }

            _subscribedPositions.Clear();
        }
    }
}
