/*
 * Aggregates monitor events into running totals and, while recording, into per-type counts split
 * by each object's creation stack trace. Starting recording also turns on trace capture in
 * MemoryMonitorService, so only objects tracked afterwards carry a trace. Reset zeroes everything
 * but leaves the recording state unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Domain.MemoryProfiling
{
    /// <summary>
    /// The static constructor subscribes to the monitor events, so nothing is counted until this
    /// type is first touched. The event handlers and Reset share one lock.
    /// </summary>
    public static class MemoryTrafficService
    {
        /// <summary>
        /// Filled only while recording, keyed by tracked type, and emptied by Reset.
        /// </summary>
        private static readonly Dictionary<Type, AllocationInfo> _allocations;
        private static readonly object _syncRoot = new object();

        static MemoryTrafficService()
        {
            _allocations = new Dictionary<Type, AllocationInfo>();
            MemoryMonitorService.TrackingObjectAllocated += OnTrackingObjectAllocated;
            MemoryMonitorService.TrackingObjectCollected += OnTrackingObjectCollected;
        }

        /// <summary>
        /// Returns the dictionary itself rather than a copy, and the handlers keep writing into it
        /// under _syncRoot.
        /// </summary>
        public static IReadOnlyDictionary<Type, AllocationInfo> Allocations => _allocations;
        /// <summary>
        /// Both totals count every event, recording or not, because the increment comes before the
        /// IsRecording check.
        /// </summary>
        public static int TrackingObjectAllocationsCount { get; private set; }
        public static int TrackingObjectCollectionsCount { get; private set; }

        public static bool IsRecording { get; private set; }

        public static void ToggleRecording()
        {
            if (IsRecording)
            {
                StopRecording();
            }
            else
            {
                StartRecording();
            }
        }

        /// <summary>
        /// These flags are set without taking _syncRoot, so a handler already past its IsRecording
        /// check still finishes its update.
        /// </summary>
        public static void StopRecording()
        {
            MemoryMonitorService.CaptureStackTraces = false;
            IsRecording = false;
        }

        public static void StartRecording()
        {
            MemoryMonitorService.CaptureStackTraces = true;
            IsRecording = true;
        }

        public static void Reset()
        {
            lock (_syncRoot)
            {
                TrackingObjectAllocationsCount = 0;
                TrackingObjectCollectionsCount = 0;

                _allocations.Clear();
            }
        }

        /// <summary>
        /// Called only from the two handlers while they hold _syncRoot, which serializes all writes
        /// to _allocations.
        /// </summary>
        private static AllocationInfo GetOrCreateAllocationInfo(MemoryTrackingObjectInfo memoryTrackingObjectInfo)
        {
            AllocationInfo allocationInfo;
            if (!_allocations.TryGetValue(memoryTrackingObjectInfo.TargetType, out allocationInfo))
            {
                allocationInfo = new AllocationInfo(memoryTrackingObjectInfo.TargetType);
                _allocations.Add(memoryTrackingObjectInfo.TargetType, allocationInfo);
            }
            return allocationInfo;
        }

        private static void OnTrackingObjectAllocated(MemoryTrackingObjectInfo memoryTrackingObjectInfo)
        {
            lock (_syncRoot)
            {
                TrackingObjectAllocationsCount++;
                if (!IsRecording)
                {
                    return;
                }

                var allocationInfo = GetOrCreateAllocationInfo(memoryTrackingObjectInfo);
                allocationInfo.AddAllocation(memoryTrackingObjectInfo.StackTrace);
            }
        }

        private static void OnTrackingObjectCollected(MemoryTrackingObjectInfo memoryTrackingObjectInfo)
        {
            lock (_syncRoot)
            {
                TrackingObjectCollectionsCount++;
                if (!IsRecording)
                {
                    return;
                }

                // A collection can create the entry. An object tracked before StartRecording and
                // collected during recording yields AllocationsCount 0, CollectionsCount 1 and
                // RemainingCount -1.
                var allocationInfo = GetOrCreateAllocationInfo(memoryTrackingObjectInfo);
                allocationInfo.AddCollection(memoryTrackingObjectInfo.StackTrace);
            }
        }

        /// <summary>
        /// A struct, so AddAllocation and AddCollection receive a copy from the dictionary and must
        /// store it back. Without that store, the increment would be lost.
        /// </summary>
        public struct AllocationsCollections
        {
            public int AllocationsCount { get; set; }
            public int CollectionsCount { get; set; }
            /// <summary>
            /// For example, 5 allocations and 2 collections under one stack trace leave 3.
            /// </summary>
            public int RemainingCount => AllocationsCount - CollectionsCount;
        }

        public class AllocationInfo
        {
            /// <summary>
            /// Keyed by the StackTrace string, so all objects created while capture was off share
            /// one key.
            /// </summary>
            private readonly Dictionary<string, AllocationsCollections> _allocationsByStackTrace =
                new Dictionary<string, AllocationsCollections>();

            public AllocationInfo(Type type)
            {
                Type = type;
            }

            public Type Type { get; }
            public IReadOnlyDictionary<string, AllocationsCollections> AllocationsByStackTrace => _allocationsByStackTrace;

            public void AddAllocation(string stackTrace)
            {
                if (!_allocationsByStackTrace.TryGetValue(stackTrace, out var allocationCollection))
                {
                    allocationCollection = new AllocationsCollections();
                }
                allocationCollection.AllocationsCount++;
                _allocationsByStackTrace[stackTrace] = allocationCollection;
            }

            public void AddCollection(string stackTrace)
            {
                if (!_allocationsByStackTrace.TryGetValue(stackTrace, out var allocationCollection))
                {
                    allocationCollection = new AllocationsCollections();
                }
                allocationCollection.CollectionsCount++;
                _allocationsByStackTrace[stackTrace] = allocationCollection;
            }

            /// <summary>
            /// Sums across every stack trace of this type and is recomputed on each call.
            /// </summary>
            public int GetTotalAllocations()
            {
                return _allocationsByStackTrace.Sum(pair => pair.Value.AllocationsCount);
            }

            public int GetTotalCollections()
            {
                return _allocationsByStackTrace.Sum(pair => pair.Value.CollectionsCount);
            }
        }
    }
}
