/*
 * Tracks objects through weak references and reports how many of each type are still alive. Add
 * registers an object and raises TrackingObjectAllocated. Remove sweeps dead references and raises
 * TrackingObjectCollected for each one. Both return at once while the configuration switch is off.
 * One lock guards the reference list, the cleanup counter and the marked snapshot. Initialize
 * supplies the memory figures that snapshots carry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.MemoryProfiling
{
    public static class MemoryMonitorService
    {
        private static readonly object _syncObject = new object();
        private static readonly List<MemoryTrackingObjectInfo> _references = new List<MemoryTrackingObjectInfo>();
        private static readonly List<MemoryTrackingObjectInfo> _referencesToRemove = new List<MemoryTrackingObjectInfo>();
        /// <summary>
        /// Remove decrements the counter and sweeps when it reaches zero. With period 1 every
        /// Remove sweeps; with period 3 only every third call would.
        /// </summary>
        private const int TotalCleanupPeriod = 1;
        private static int _totalCleanupCounter = TotalCleanupPeriod;
        private static MemorySnapshot _markedSnapshot;

        private static bool IsMeasurementEnabled => MemoryMeasurementConfigurationProvider.Instance.IsEnabled;
        /// <summary>
        /// Null until Initialize runs, and while it is null the memory getters return -1.
        /// </summary>
        private static IMemoryStatusService _memoryStatusService;

        public static int TrackingObjectsTotal { get; private set; }
        public static event Action<MemoryTrackingObjectInfo> TrackingObjectAllocated;
        public static event Action<MemoryTrackingObjectInfo> TrackingObjectCollected;
        public static bool CaptureStackTraces { get; set; }

        public static void Initialize(IMemoryStatusService memoryStatusService)
        {
            _memoryStatusService = memoryStatusService;
        }

        /// <summary>
        /// The instance must not be null, because MemoryTrackingObjectInfo reads its type. The
        /// allocated event is raised after the lock is released.
        /// </summary>
        public static void Add(object instance)
        {
            if (!IsMeasurementEnabled)
            {
                return;
            }

            MemoryTrackingObjectInfo memoryTrackingObjectInfo;
            lock (_syncObject)
            {
                memoryTrackingObjectInfo = new MemoryTrackingObjectInfo(instance);
                _references.Add(memoryTrackingObjectInfo);

                TrackingObjectsTotal = _references.Count;
            }

            TrackingObjectAllocated.Raise(memoryTrackingObjectInfo);
        }

        /// <summary>
        /// Takes no argument and never removes a particular object. It only sweeps entries whose
        /// targets have been collected.
        /// </summary>
        public static void Remove()
        {
            if (!IsMeasurementEnabled)
            {
                return;
            }

            lock (_syncObject)
            {
                PerformCleanupIfNeeded();
            }
        }

        private static void PerformCleanupIfNeeded()
        {
            _totalCleanupCounter--;

            if (_totalCleanupCounter > 0)
            {
                return;
            }

            _totalCleanupCounter = TotalCleanupPeriod;

            // Dead entries are copied to a second list first, because removing from _references
            // while the Where query enumerates it would throw.
            _referencesToRemove.AddRange(_references.Where(r => !r.IsAlive));

            foreach (var memoryTrackingObjectInfo in _referencesToRemove)
            {
                _references.Remove(memoryTrackingObjectInfo);
                // Unlike in Add, this event is raised while _syncObject is still held.
                TrackingObjectCollected.Raise(memoryTrackingObjectInfo);
            }

            _referencesToRemove.Clear();

            TrackingObjectsTotal = _references.Count;
        }

        public static void MarkMemory()
        {
            lock (_syncObject)
            {
                _markedSnapshot = GetCurrentSnapshot();
            }
        }

        public static long GetManagedUsedMemoryInMegabytes()
        {
            return _memoryStatusService?.GetManagedUsedMemoryInMegabytes() ?? -1L;
        }

        /// <summary>
        /// Entries that died but have not been swept yet are excluded by the IsAlive filter, so the
        /// counts cover only live objects.
        /// </summary>
        public static MemorySnapshot GetCurrentSnapshot()
        {
            lock (_syncObject)
            {
                var managedUsedMemory = _memoryStatusService?.GetManagedUsedMemoryInMegabytes() ?? -1L;
                var totalUsedMemory = _memoryStatusService?.GetTotalUsedMemoryInMegabytes() ?? -1L;
                var totalDeviceMemory = _memoryStatusService?.GetTotalDeviceMemoryInMegabytes() ?? -1L;
                return new MemorySnapshot(GetTypeSummaries(), managedUsedMemory, totalUsedMemory, totalDeviceMemory);
            }
        }

        public static MemorySnapshot GetMarkedSnapshot()
        {
            lock (_syncObject)
            {
                return _markedSnapshot;
            }
        }

        /// <summary>
        /// Three live entries of type T with traces S, S and U give TypeSummary(T, 3, [S, U]),
        /// provided S and U pass HasChars.
        /// </summary>
        private static TypeSummary[] GetTypeSummaries()
        {
            //we should not be calling Remove, because we are inside a lock
            return _references
                .Select(r => r)
                .Where(t => t.IsAlive && t.TargetType != null)
                .GroupBy(t => t.TargetType)
                .Select(g =>
                    new TypeSummary(g.Key, g.Count(),
                        g.Select(i => i.StackTrace).Where(s => s.HasChars()).Distinct().ToArray()))
                .ToArray();
        }
    }
}
