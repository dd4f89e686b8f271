/*
 * Read-only holder that pairs a symbol with the depth entries of its price snapshot.
 */
using System.Collections.Generic;
using Common.Domain.Deals;
using Common.Domain.PriceSnapshot;
using Common.Domain.Symbols;

namespace Common.Infrastructure.Server.Deals
{
    public class DepthSnapshot : IDepthSnapshot
    {
        public DepthSnapshot(IEnumerable<DepthSnapshotEntry> entries, ISymbol symbol)
        {
            Symbol = symbol;
            // The sequence is kept as passed in, so a lazy sequence is enumerated again on each
            // read.
            Depthes = entries;
        }

        public ISymbol Symbol { get; }
        public IEnumerable<DepthSnapshotEntry> Depthes { get; }
        /// <summary>
        /// Returns the same reference as Depthes, so the two properties always agree.
        /// </summary>
        public IEnumerable<DepthSnapshotEntry> Entries => Depthes;
    }
}
