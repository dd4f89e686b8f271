/*
 * Orders protocol symbols. Symbols in the same category are ordered by their own sorting number;
 * symbols in different categories are ordered by the category's asset class sorting number and
 * then by the category's sorting number. The lookup from category id to those two numbers is built
 * once in the constructor from the given categories. A symbol whose category is missing from the
 * lookup sorts before a symbol whose category is known, and two unknown categories are ordered by
 * id; each such miss logs a warning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Symbols;
using Core.Connection.Protobuf.Server.Interfaces;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Connection;

namespace Common.Infrastructure.Symbols
{
    public sealed class ProtoSymbolComparer : IComparer<IProtoSymbol>
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ProtoSymbolComparer));
        /// <summary>
        /// Filled once by InitializeCategories; ToDictionary throws ArgumentException if two
        /// categories share an id.
        /// </summary>
        private Dictionary<long, ProtoSymbolSortOrder> _symbolGroupsSortOrders;

        public ProtoSymbolComparer(IEnumerable<ISymbolCategory> symbolCategories)
        {
            InitializeCategories(symbolCategories);
        }

        public int Compare(IProtoSymbol x, IProtoSymbol y)
        {
            // Same category is decided before any lookup, so symbols of an unknown category still
            // sort among themselves without warnings.
            if (x.SymbolCategoryId == y.SymbolCategoryId)
            {
                return x.SortingNumber.CompareTo(y.SortingNumber);
            }

            if (!_symbolGroupsSortOrders.ContainsKey(x.SymbolCategoryId))
            {
                _logger.Warn($"Could not resolve Symbol Category (ID={x.SymbolCategoryId}) from initialized dictionary.");
                // With x unknown, -1 places x before a known y; when both are unknown, the ids
                // decide, e.g. id 3 before id 8.
                return _symbolGroupsSortOrders.ContainsKey(y.SymbolCategoryId) ? -1 : x.SymbolCategoryId.CompareTo(y.SymbolCategoryId);
            }

            if (!_symbolGroupsSortOrders.ContainsKey(y.SymbolCategoryId))
            {
                _logger.Warn($"Could not resolve Symbol Category (ID={y.SymbolCategoryId}) from initialized dictionary.");
                // x is known and y is not, so x goes after y, the mirror of the case above.
                return 1;
            }

            // For example, asset class 1 with category 5 against asset class 1 with category 2
            // gives 1, so x goes after y; a lower asset class number wins before category numbers
            // are looked at.
            return _symbolGroupsSortOrders[x.SymbolCategoryId].CompareTo(_symbolGroupsSortOrders[y.SymbolCategoryId]);
        }

        private void InitializeCategories(IEnumerable<ISymbolCategory> symbolCategories)
        {
            _symbolGroupsSortOrders = symbolCategories.ToDictionary(
                category => category.Id,
                category => new ProtoSymbolSortOrder(category.AssetClass.SortingNumber, category.SortingNumber));

            _logger.Info("Initialized Comparer with following symbol {0} categories: [{1}]", _symbolGroupsSortOrders.Count, string.Join(", ", _symbolGroupsSortOrders.Keys));
        }

        private sealed class ProtoSymbolSortOrder : IComparable<ProtoSymbolSortOrder>
        {
            private readonly decimal _assetClassSortingNumber;
            private readonly int _symbolCategorySortingNumber;

            public ProtoSymbolSortOrder(decimal assetClassSortingNumber, int symbolCategorySortingNumber)
            {
                _assetClassSortingNumber = assetClassSortingNumber;
                _symbolCategorySortingNumber = symbolCategorySortingNumber;
            }

            public int CompareTo(ProtoSymbolSortOrder other)
            {
                if (_assetClassSortingNumber == other._assetClassSortingNumber)
                {
                    return _symbolCategorySortingNumber.CompareTo(other._symbolCategorySortingNumber);
                }

                return _assetClassSortingNumber.CompareTo(other._assetClassSortingNumber);
            }
        }
    }
}
