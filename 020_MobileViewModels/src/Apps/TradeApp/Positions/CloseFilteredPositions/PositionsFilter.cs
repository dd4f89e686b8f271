/*
 * Filter for positions that combines a base filter with trade side toggles, profit sign toggles
 * and an optional list of symbol ids. Every setter raises Changed only when the stored value
 * actually changes, so listeners react to real edits only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain;
using Common.Domain.Repositories.Collections.Filtering;
using Common.Domain.Trading.Positions;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions
{
    [Export(InstanceKind.PerDependency, typeof(IPositionsFilter))]
    public class PositionsFilter : IPositionsFilter, IRepositoryItemsFilter<IPosition>
    {
        private readonly IRepositoryItemsFilter<IPosition> _allPositionsFilter;
        private bool _isBuyTradeSideSelected;
        private bool _isNetPnLLosingSelected;
        private bool _isNetPnLProfitableSelected;
        private bool _isSellTradeSideSelected;
        /// <summary>
        /// Null means no symbol restriction; an empty list matches no position, because Contains is
        /// false for every id.
        /// </summary>
        private IList<long> _selectedSymbolModelIds;

        public PositionsFilter(IRepositoryItemsFilter<IPosition> allPositionsFilter)
        {
            _allPositionsFilter = allPositionsFilter;
        }

        #region IPositionsFilter Members

        public event Action Changed;

        /// <summary>
        /// A position passes when it passes the base filter, at least one selected side matches, at
        /// least one selected profit sign matches, and its symbol passes. For example, with Buy and
        /// Losing on only, a losing Buy passes and a profitable Buy or any Sell fails. If both side
        /// toggles are off, nothing passes.
        /// </summary>
        public bool MatchesTheFilter(IPosition item)
        {
            var allPositionsFilterMatch = _allPositionsFilter.MatchesTheFilter(item);
            var isBuyMatch = IsBuyTradeSideSelected && item.TradeSide == TradeSide.Buy;
            var isSellMatch = IsSellTradeSideSelected && item.TradeSide == TradeSide.Sell;
            var isPnLProfitableMatch = IsNetPnLProfitableSelected && item.NetProfitSign != ProfitSign.Negative;
            var isPnLLosingMatch = IsNetPnLLosingSelected && item.NetProfitSign == ProfitSign.Negative;
            var isSymbolModelIdSelected = (_selectedSymbolModelIds == null) || _selectedSymbolModelIds.Contains(item.Symbol.Id);

            return allPositionsFilterMatch && (isBuyMatch || isSellMatch) && (isPnLProfitableMatch || isPnLLosingMatch) && isSymbolModelIdSelected;
        }

        public bool IsBuyTradeSideSelected
        {
            get => _isBuyTradeSideSelected;

            set
            {
                // The equality guard keeps repeated assignments of the same value from raising
                // Changed.
                if (_isBuyTradeSideSelected == value)
                {
                    return;
                }

                _isBuyTradeSideSelected = value;
                Changed.Raise();
            }
        }

        public bool IsSellTradeSideSelected
        {
            get => _isSellTradeSideSelected;

            set
            {
                if (_isSellTradeSideSelected == value)
                {
                    return;
                }

                _isSellTradeSideSelected = value;
                Changed.Raise();
            }
        }

        public bool IsNetPnLProfitableSelected
        {
            get => _isNetPnLProfitableSelected;

            set
            {
                if (_isNetPnLProfitableSelected == value)
                {
                    return;
                }

                _isNetPnLProfitableSelected = value;
                Changed.Raise();
            }
        }

        public bool IsNetPnLLosingSelected
        {
            get => _isNetPnLLosingSelected;

            set
            {
                if (_isNetPnLLosingSelected == value)
                {
                    return;
                }

                _isNetPnLLosingSelected = value;
                Changed.Raise();
            }
        }

        public IList<long> SelectedSymbolModelIds
        {
            get => _selectedSymbolModelIds;

            set
            {
                // The comparison is by reference. Assigning the same list instance again raises
                // nothing, even if its contents changed, while a new list with the same ids raises
                // Changed.
                if (_selectedSymbolModelIds == value)
                {
                    return;
                }

                _selectedSymbolModelIds = value;
                Changed.Raise();
            }
        }

        #endregion
    }
}
