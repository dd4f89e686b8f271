/*
 * Calculates offsets for deals and keeps one calculator per position id, so each position's deals
 * build up across batches. A single deal is calculated inline when no batch is pending. Larger
 * batches, and any batch that arrives while work is pending, go to the background executor. Each
 * finished batch raises OffsetsCalculated and lowers the pending count. A failure drops all
 * calculators, and new deals are ignored until Clear is called.
 */
namespace Common.Infrastructure.Server.Repositories.Deals.Offsets
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Common.Domain.Deals;
    using Common.Domain.Trading.Deals;

    using Core.Container.Attributes;
    using Core.Framework.Extension.Application.Instrumentation.Log;
    using Core.Framework.Extension.Extensions;
    using Core.Framework.Extension.Instrumentation;
    using Core.Framework.Extension.Tasks;

    [Export(InstanceKind.Single, typeof(IDealOffsetsStorage))]
    public class DealOffsetsStorage : IDealOffsetsStorage
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DealOffsetsStorage));

        private readonly object _syncObject = new object();

        private readonly IBackgroundTaskExecutor _backgroundTaskExecutor;
        private readonly Dictionary<long, IDealOffsetCalculator> _dealOffsetCalculatorsByPositionId;
        private readonly IStopwatchMeasurmentsService _stopwatchMeasurmentsService;

        /// <summary>
        /// Counts background batches that are still pending, and IsCalculating is true while it is
        /// above zero.
        /// </summary>
        private int _calculationTasks;
        /// <summary>
        /// Set after a failed calculation, and AddDeals ignores input until Clear resets it.
        /// </summary>
        private bool _exceptionState;

        public DealOffsetsStorage(IBackgroundTaskExecutor backgroundTaskExecutor, IStopwatchMeasurmentsService stopwatchMeasurmentsService)
        {
            _backgroundTaskExecutor = backgroundTaskExecutor;
            _stopwatchMeasurmentsService = stopwatchMeasurmentsService;
            _dealOffsetCalculatorsByPositionId = new Dictionary<long, IDealOffsetCalculator>();
        }

        public event Action<IEnumerable<IDealOffsetCollection>> OffsetsCalculated;

        public void AddDeals(IEnumerable<IBaseDeal> deals)
        {
            if (_exceptionState)
            {
                return;
            }

            var arrayOfDeals = deals.ToArray();
            // One deal with nothing pending is calculated on the caller's thread, while two deals,
            // or one deal while a batch is pending, are scheduled. An empty batch with nothing
            // pending runs inline and raises OffsetsCalculated with an empty array.
            if (arrayOfDeals.Length > 1 || IsCalculating)
            {
                ScheduleCalculation(arrayOfDeals);
            }
            else
            {
                PerformInlineCalculation(arrayOfDeals);
            }
        }

        public void Clear()
        {
            // Pending tasks are cancelled before calculators are dropped and the failure flag is
            // reset, giving the next batch a fresh start.
            CancelCalculations();
            lock (_syncObject)
            {
                _dealOffsetCalculatorsByPositionId.Clear();
            }
            _exceptionState = false;
        }

        public bool IsCalculating
        {
            get
            {
                return _calculationTasks > 0;
            }
        }

        public event Action IsCalculatingChanged;

        public void Dispose()
        {
            _backgroundTaskExecutor.Dispose();
        }

        private void PerformInlineCalculation(ICollection<IBaseDeal> arrayOfDeals)
        {
            try
            {
                var offsetArray = CalculateOffsets(arrayOfDeals);
                OnOffsetsCalculated(offsetArray);
            }
            catch (Exception exception)
            {
                OnExceptionInCalculations(exception);
            }
        }

        private void ScheduleCalculation(ICollection<IBaseDeal> arrayOfDeals)
        {
            _backgroundTaskExecutor.ScheduleTaskWithContinuation(() =>
            {
                return CalculateOffsets(arrayOfDeals);
            }, OnOffsetsCalculated, OnExceptionInCalculations);
            _calculationTasks++;
            IsCalculatingChanged.Raise();
        }

        private void OnOffsetsCalculated(IDealOffsetCollection[] dealOffsetCollections)
        {
            OffsetsCalculated.Raise(dealOffsetCollections);
            // Inline batches also pass through here without having raised the count, and this
            // guard keeps them from driving it below zero.
            if (_calculationTasks > 0)
            {
                _calculationTasks--;
            }
            IsCalculatingChanged.Raise();
        }

        private void OnExceptionInCalculations(Exception exception)
        {
            // Any failure drops every position's calculator and sets the pending count to zero, so
            // IsCalculating reads false. The cause is then rethrown wrapped in an
            // AggregateException.
            _dealOffsetCalculatorsByPositionId.Clear();
            _exceptionState = true;
            _calculationTasks = 0;
            IsCalculatingChanged.Raise();

            throw new AggregateException(exception);
        }

        private IDealOffsetCollection[] CalculateOffsets(ICollection<IBaseDeal> arrayOfDeals)
        {
            using (_stopwatchMeasurmentsService.Measure(_logger, "Calculating offsets for {0} deals", arrayOfDeals.Count))
            {
                // The groups are materialised first, and the final ToArray makes every group's
                // calculation finish inside the measured scope.
                return arrayOfDeals.GroupBy(deal => deal.PositionId)
                    .ToArray()
                    .SelectMany(GetNewOffsetsFor)
                    .ToArray();
            }
        }

        private void CancelCalculations()
        {
            _backgroundTaskExecutor.Cancel();
        }

        private IEnumerable<IDealOffsetCollection> GetNewOffsetsFor(IGrouping<long, IBaseDeal> grouping)
        {
            lock (_syncObject) // note that _dealOffsetCalculatorsByPositionId is not thread-safe
            {
                // The lock covers both fetching or creating the calculator and the AddDeals call,
                // because inline and background batches can run at the same time.
                return GetCalculator(grouping.Key).AddDeals(grouping.ToArray());
            }
        }

        private IDealOffsetCalculator GetCalculator(long positionId)
        {
            // A position seen for the first time gets a new calculator, and later batches for it
            // reuse that calculator until Clear or a failure empties the map.
            return _dealOffsetCalculatorsByPositionId.GetOrCreateItem(positionId, () => new DealOffsetCalculator());
        }
    }
}
