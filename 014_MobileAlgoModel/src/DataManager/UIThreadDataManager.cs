/*
 * Holds the UI-thread copy of the chart data. It has ten series created with the UI thread kind,
 * the chart frame period, a history-loaded flag and several notification events. The contents and
 * events are driven from outside, by actions that the main-thread synchronization services queue
 * on the UI thread; these write into the series and call the Raise methods and setters here. Most
 * members assert that they run on the UI thread. The read-only interface exposes the same series
 * without their writable members.
 */
using System;
using Common.Domain.ChartFrames;
using Common.Domain.DataSeries;
using Common.Domain.TestInstrumentation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Mobile.AlgoModel.DataManager
{
    public class UIThreadDataManager : MemoryTrackingObject, IUIThreadDataManager, IUIThreadReadOnlyDataManager, IDateTimeKeysContainer
    {
        private const ThreadKind ThreadKind = Core.Framework.Extension.Threading.ThreadKind.UI;

        private ChartFramePeriod _chartFramePeriod;
        private bool _isHistoryLoaded;
        
        /// <summary>
        /// Each series is created with the UI thread kind, which ties it to the UI thread, and
        /// OpenTime takes no name.
        /// </summary>
        public UIThreadDataManager()
        {
            Bid = new NumericDataSeries("BidB1CEB067-5AC0-43DB-BA59-68593A43AE40", ThreadKind);
            Ask = new NumericDataSeries("Ask5FF1CD15-1E0D-4714-9021-B37260989919", ThreadKind);
            Open = new NumericDataSeries("OpenF2D7E41F-4DE3-4CFE-B6EC-74E8C7E6D5A5", ThreadKind);
            High = new NumericDataSeries("HighF609D765-8A08-43F3-81FE-0C6BD5FA95EF", ThreadKind);
            Low = new NumericDataSeries("LowBC5961DF-2634-4040-BB9A-AD0067205984", ThreadKind);
            Close = new NumericDataSeries("CloseB65C52E1-F7C0-4E62-9C94-5BA8E8F0FCEF", ThreadKind);
            TickVolume = new NumericDataSeries("Tick VolumeE710B654-8E28-42ED-95B9-98B04388D934", ThreadKind);
            IsRealBid = new BooleanDataSeries("IsRealBid95F45B0A-AF1C-4E82-AD0A-BDF640064DD4", ThreadKind);
            IsRealAsk = new BooleanDataSeries("IsRealAsk0C48706E-790A-441F-8473-7CEC86FBD563", ThreadKind);
            OpenTime = new TimeSeries(ThreadKind);
        }

        public NumericDataSeries Bid { get; }
        public NumericDataSeries Ask { get; }
        public BooleanDataSeries IsRealBid { get; }
        public BooleanDataSeries IsRealAsk { get; }

        public NumericDataSeries Open { get; }
        public NumericDataSeries High { get; }
        public NumericDataSeries Low { get; }
        public NumericDataSeries Close { get; }
        public NumericDataSeries TickVolume { get; }
        
        public void RaiseRecordCountChanged()
        {
            // This is reached through actions the main-thread synchronization service queues on
            // the UI dispatcher. The assertion catches a call from any other thread before
            // subscribers run.
            ThreadAssert.IsUI();
            RecordCountChanged.Raise();
        }

        public void RaiseAllDataSeriesChanged()
        {
            ThreadAssert.IsUI();
            AllDataSeriesChanged.Raise();
        }

        public void RaiseDataChanged()
        {
            ThreadAssert.IsUI();
            DataChanged.Raise();
        }

        public void RaiseBeforeHistoricalDataChanged()
        {
            ThreadAssert.IsUI();
            BeforeHistoricalDataChanged.Raise();
        }

        public TimeSeries OpenTime { get; }

        /// <summary>
        /// Unlike IsHistoryLoaded, setting the period raises no event, so UI code sees a new period
        /// only by reading it.
        /// </summary>
        public ChartFramePeriod ChartFramePeriod { 
            get
            {
                ThreadAssert.IsUI();
                return _chartFramePeriod;
            }
            set
            {
                ThreadAssert.IsUI();
                _chartFramePeriod = value;
            }
        }
        
        /// <summary>
        /// These explicit implementations return the same series objects typed as read-only, so
        /// that interface does not expose the writable members.
        /// </summary>
        IReadOnlyDataSeries<double> IUIThreadReadOnlyDataManager.TickVolume => TickVolume;
        
        /// <summary>
        /// The record count is the length of the open-time series, so it follows whatever has been
        /// copied into OpenTime. Unlike the properties here, it does not assert the UI thread.
        /// </summary>
        public int RecordCount => OpenTime.Count;
        public event Action IsHistoryLoadedChanged;
        public event Action RecordCountChanged;
        public event Action BeforeHistoricalDataChanged;
        public event Action AllDataSeriesChanged;
        public event Action DataChanged;

        IReadOnlyDataSeries<double> IUIThreadReadOnlyDataManager.Bid => Bid;
        IReadOnlyDataSeries<double> IUIThreadReadOnlyDataManager.Ask => Ask;
        IReadOnlyDataSeries<double> IUIThreadReadOnlyDataManager.Open => Open;
        IReadOnlyDataSeries<double> IUIThreadReadOnlyDataManager.High => High;
        IReadOnlyDataSeries<double> IUIThreadReadOnlyDataManager.Low => Low;
        IReadOnlyDataSeries<double> IUIThreadReadOnlyDataManager.Close => Close;
        IReadOnlyDataSeries<bool> IUIThreadReadOnlyDataManager.IsRealAsk => IsRealAsk;
        IReadOnlyDataSeries<bool> IUIThreadReadOnlyDataManager.IsRealBid => IsRealBid;

        public bool IsHistoryLoaded
        {
            get
            {
                ThreadAssert.IsUI();
                return _isHistoryLoaded;
            }
            set
            {
                ThreadAssert.IsUI();
                // Setting the same value again is ignored. IsHistoryLoadedChanged fires only on a
                // real change, such as false to true, and repeated syncs of the same flag raise
                // nothing.
                if (_isHistoryLoaded == value) return;
                _isHistoryLoaded = value;
                IsHistoryLoadedChanged.Raise();
            }
        }
    }
}
