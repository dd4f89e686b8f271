/*
 * Batches changes to registered outgoing indicator series and sends them once per frame. Each
 * registered series gets an IndicatorSeriesChanges record holding the lowest index written since
 * the last send; the series' Changed event lowers it. On each Frame event, every series with
 * changes has its values copied from that index onward and its record reset, and all of them go
 * out in one UpdateIndicatorSeriesMessage. A lock serializes registration, the Changed handler and
 * frame collection over the shared dictionary and records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mobile.CrossDomain.Dispatchers;
using Mobile.CrossDomain.FrameSource;
using Mobile.CrossDomain.Messages.MarketApi;

namespace Mobile.CrossDomain.MarketApi.IndicatorSeries
{
    public class SmallOutgoingIndicatorSeriesController : ISmallOutgoingIndicatorSeriesController, IDisposable
    {
        #region Fields

        private readonly IMessageExchanger _messageExchanger;
        private readonly Dictionary<ISmallOutgoingIndicatorSeries, IndicatorSeriesChanges> _monitoredIndicatorSeries;
        private readonly ISmallFrameSource _smallFrameSource;
        private readonly object _syncObject = new object();

        #endregion

        #region Construction

        public SmallOutgoingIndicatorSeriesController(IMessageExchanger messageExchanger, ISmallFrameSource smallFrameSource)
        {
            _messageExchanger = messageExchanger;
            _smallFrameSource = smallFrameSource;
            _monitoredIndicatorSeries = new Dictionary<ISmallOutgoingIndicatorSeries, IndicatorSeriesChanges>();

            _smallFrameSource.Frame += OnFrame;
        }

        #endregion

        #region Implementation of ISmallOutgoingIndicatorSeriesController

        public void RegisterOutgoingIndicatorSeries(ISmallOutgoingIndicatorSeries indicatorSeries)
        {
            lock (_syncObject)
            {
                // Dictionary.Add throws ArgumentException if the same series is registered twice,
                // before the Changed handler is attached.
                _monitoredIndicatorSeries.Add(indicatorSeries, new IndicatorSeriesChanges());

                ((ISmallIndicatorSeriesBase) indicatorSeries).Changed += OnIndicatorSeriesChanged;
            }
        }

        #endregion

        #region Events

        private void OnIndicatorSeriesChanged(ISmallIndicatorSeriesBase indicatorSeriesBase, int changedStartIndex)
        {
            var indicatorSeries = (ISmallOutgoingIndicatorSeries) indicatorSeriesBase;

            lock (_syncObject)
            {
                // Changes from series that are not registered are ignored.
                if (_monitoredIndicatorSeries.TryGetValue(indicatorSeries, out var changes))
                {
                    changes.Apply(changedStartIndex);
                }
            }
        }

        private void OnFrame()
        {
            IndicatorSeriesData[] changes;
            lock (_syncObject)
            {
                // ToArray forces the lazy GetChanges to run inside the lock, so copies and resets
                // happen while locked and the message is sent after release.
                changes = GetChanges().ToArray();
            }

            // Frames with no changes send nothing.
            if (changes.Length > 0)
            {
                _messageExchanger.SendMessage(new UpdateIndicatorSeriesMessage { Data = changes });
            }
        }

        #endregion

        #region Methods

        private IEnumerable<IndicatorSeriesData> GetChanges()
        {
            foreach (var indicatorSeries in _monitoredIndicatorSeries)
            {
                if (!indicatorSeries.Value.HasChanges) continue;

                yield return new IndicatorSeriesData
                {
                    SeriesName = indicatorSeries.Key.Identity,
                    Index = indicatorSeries.Value.ChangedStartIndex,
                    Values = indicatorSeries.Key.GetChanges(indicatorSeries.Value.ChangedStartIndex)
                };

                // Runs when enumeration resumes after the yield, so the record is cleared only
                // once its values are copied; a later write starts a new range.
                indicatorSeries.Value.Reset();
            }
        }

        #endregion

        #region Implementation of IDisposable

        public void Dispose()
        {
            _smallFrameSource.Frame -= OnFrame;

            lock (_syncObject)
            {
                foreach (var indicatorSeries in _monitoredIndicatorSeries.Keys)
                {
                    ((ISmallIndicatorSeriesBase) indicatorSeries).Changed -= OnIndicatorSeriesChanged;
                }
            }
        }

        #endregion

        /// <summary>
        /// Tracks the earliest changed index of one series, with int.MaxValue meaning no changes.
        /// Writes at 7, then 3, then 9 leave ChangedStartIndex at 3, so the next frame sends values
        /// from index 3 to the end.
        /// </summary>
        private class IndicatorSeriesChanges
        {
            public IndicatorSeriesChanges()
            {
                Reset();
            }

            public int ChangedStartIndex { get; private set; }
            public bool HasChanges => ChangedStartIndex < int.MaxValue;

            public void Apply(int changedStartIndex)
            {
                if (ChangedStartIndex > changedStartIndex)
                {
                    ChangedStartIndex = changedStartIndex;
                }
            }

            public void Reset()
            {
                ChangedStartIndex = int.MaxValue;
            }
        }
    }
}
