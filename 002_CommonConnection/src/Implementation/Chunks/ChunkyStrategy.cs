/*
 * Drives paged loading of chunk lists. Each response's items go through an overridable correction
 * hook and are then optionally stored by Id, with later items replacing earlier ones that have the
 * same Id. If the response says more pages exist, NeedsToLoadTill is raised with the last item's
 * stamp so the caller can request the next page. Otherwise ChunksFinished receives a copy of
 * everything gathered, and the store is cleared. The store is shared across calls until a finish
 * or Cleanup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Connection.Chunks;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Extensions;

using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Auxiliary;

namespace Common.Connection.Implementation.Chunks
{
    /// <summary>
    /// Implementation of general chunky logic
    /// </summary>
    /// <typeparam name="TChunk">ProtoEvent chunk type</typeparam>
    /// <typeparam name="TStamp">Item id type in ProtoEvent, long by default</typeparam>
    public class ChunkyStrategy<TChunk, TStamp> : IChunkyStrategy<TChunk, TStamp> where TChunk : IId
    {
        public ChunkyStrategy(IStampAccessor<TChunk, TStamp> stampAccessor)
        {
            _timestampAccessor = stampAccessor;
        }

        /// <summary>
        /// Event to ask for some period of time
        /// </summary>
        public event Action<TStamp> NeedsToLoadTill;

        /// <summary>
        /// Event raised then all pages are loaded
        /// </summary>
        public event Action<Dictionary<long, TChunk>> ChunksFinished;

        /// <summary>
        /// Take a message, pass it to assemblers, additionally start new requests if needed
        /// </summary>
        public void HandleChunkResponse(IChunkyListResponse<TChunk> chunkListResponse, bool accumulateChunks = true)
        {
            var protoItems = chunkListResponse.Items;
            CorrectDataBasedOnDelta(protoItems);
            // When accumulateChunks is false, paging still continues, and the finish event later
            // carries only what earlier calls stored.
            AccumulateIfNeeded(accumulateChunks, protoItems);
            if (chunkListResponse.HasMore)
            {
                // If the page's order is rejected, loading ends early and whatever has been
                // gathered so far is delivered.
                if (!TryRequestIfThereIsMore(protoItems))
                {
                    RaiseCompletedAndClear();
                }
            }
            else
            {
                RaiseCompletedAndClear();
            }
        }

        public void Cleanup()
        {
            _collectionInternal.Clear();
        }

        private void RaiseCompletedAndClear()
        {
            // Subscribers get a copy, so clearing the store does not empty the dictionary they
            // hold.
            var copy = new Dictionary<long, TChunk>(_collectionInternal);
            ChunksFinished.Raise(copy);
            _collectionInternal.Clear();
        }

        private bool TryRequestIfThereIsMore(IList<TChunk> protoItems)
        {
            // Items must be ordered with stamps not increasing from first to last. Stamps 100, 90,
            // 80 raise NeedsToLoadTill(80); stamps 80, 90, 100 fail because 100 > 80. With HasMore
            // set and an empty list, Last throws InvalidOperationException.
            var latest = _timestampAccessor.GetStamp(protoItems.Last());
            var earliest = _timestampAccessor.GetStamp(protoItems.First());
            _logger.Info("Received chunk of {0}: latest item: {1}, earliest item: {2}", typeof (TChunk), earliest, latest);

            if (_stampComparer.Compare(latest, earliest) > 0)
            {
                _logger.Warn("Invalid chunk of {0}: latest item: {1}, earliest item: {2}", typeof (TChunk), earliest,
                             latest);
                return false;
            }
            NeedsToLoadTill.Raise(latest);
            return true;
        }

        private void AccumulateIfNeeded(bool accumulateChunks, IEnumerable<TChunk> protoItems)
        {
            if (!accumulateChunks)
            {
                return;
            }

            foreach (var item in protoItems)
            {
                _collectionInternal[item.Id] = item;
            }
        }

        /// <summary>
        /// Hook for subclasses to adjust items before they are stored; the base version changes
        /// nothing.
        /// </summary>
        protected virtual void CorrectDataBasedOnDelta(IList<TChunk> protoItems)
        {
        }

        private readonly Dictionary<long, TChunk> _collectionInternal = new Dictionary<long, TChunk>();
        private readonly IStampAccessor<TChunk, TStamp> _timestampAccessor;
        /// <summary>
        /// Comparer&lt;TStamp&gt;.Default, one instance per closed generic type.
        /// </summary>
        private static readonly IComparer<TStamp> _stampComparer = Comparer<TStamp>.Default;

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ChunkyStrategy");
    }
}
