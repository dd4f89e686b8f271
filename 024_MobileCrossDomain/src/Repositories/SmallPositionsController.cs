/*
 * Keeps the algo's position list in step with the host's messages. Every handler turns
 * PositionData into a RealPosition through Update, which reuses the instance stored for that id.
 * _liveItems holds only positions that are still open, while storage keeps closed ones as well.
 * Opening, changing and closing each raise the matching Positions event through the safe-execute
 * service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using dorlaTor.API;
using dorlaTor.API.Collections;
using Mobile.CrossDomain.Dispatchers;
using Mobile.CrossDomain.Messages.ToSmallDomain;
using Mobile.CrossDomain.Messages.ToSmallDomain.Positions;
using Mobile.CrossDomain.Positions;

namespace Mobile.CrossDomain.Repositories
{
    /// <summary>
    /// Mirrors the account's open positions into the list exposed to the algo and raises its
    /// position events.
    /// </summary>
    public class SmallPositionsController : ISmallPositionsController
    {
        private readonly ISmallPositionStorage _smallPositionStorage;
        private readonly NewTrade _trade;
        private readonly IMessageDispatcher _messageDispatcher;
        private readonly ISafeExecuteService _safeExecuteService;
        private readonly ISmallAlgoTimeService _timeService;
        /// <summary>
        /// The only list this class changes; DeprecatedPositions and Positions are built over it in
        /// the constructor.
        /// </summary>
        private readonly List<Position> _liveItems = new List<Position>();

        public SmallPositionsController(ISmallPositionStorage smallPositionStorage, NewTrade trade,
            IMessageDispatcher messageDispatcher, ISafeExecuteService safeExecuteService, ISmallAlgoTimeService timeService)
        {
            _smallPositionStorage = smallPositionStorage;
            _trade = trade;
            _messageDispatcher = messageDispatcher;
            _safeExecuteService = safeExecuteService;
            _timeService = timeService;

            // Both wrappers are created once, so the objects handed out stay the same for the
            // controller's whole lifetime.
            DeprecatedPositions = new ReadonlyList<Position>(_liveItems);
            Positions = new Positions.Positions(DeprecatedPositions);

            _messageDispatcher.Subscribe<InitializeAccountDataMessage>(OnInitializeAccountMessage);
            _messageDispatcher.Subscribe<PositionOpenedDataMessage>(OnPositionOpened);
            _messageDispatcher.Subscribe<PositionChangedDataMessage>(OnPositionChanged);
            _messageDispatcher.Subscribe<PositionClosedDataMessage>(OnPositionClosed);
        }

        public Positions.Positions Positions { get; }

        public IReadonlyList<Position> DeprecatedPositions { get; }

        private void OnInitializeAccountMessage(InitializeAccountDataMessage message)
        {
            // Re-initialization rebuilds the list in full and raises no events. Storage is not
            // cleared, so ids seen before get their old instances back, filled with fresh values.
            _liveItems.Clear();
            foreach (var positionData in message.Positions)
            {
                _liveItems.Add(Update(positionData));
            }
        }

        /// <summary>
        /// The storage event comes first, so pending orders filled into this position are raised
        /// before the algo hears of the position itself.
        /// </summary>
        private void OnPositionOpened(PositionOpenedDataMessage message)
        {
            var position = Update(message.PositionData);
            // Contains compares references here, so a repeated open message for the same id does
            // not duplicate the entry, but both events are still raised again.
            if (!_liveItems.Contains(position))
            {
                _liveItems.Add(position);
            }

            _smallPositionStorage.RaisePositionOpened(new PositionOpenedEventArgs(position));
            // The label names the event for the safe-execute service, and the closure captures
            // this one position instance.
            _safeExecuteService.Execute("Positions.Opened", () => Positions.InvokeOpened(position));
        }

        private void OnPositionChanged(PositionChangedDataMessage message)
        {
            // Changes of positions the algo never saw opened are ignored.
            if (_smallPositionStorage.GetById(message.PositionData.Id) == null)
            {
                return;
            }

            // Update overwrites the stored instance in place, so the event carries the same object
            // the algo already holds.
            var position = Update(message.PositionData);
            _safeExecuteService.Execute("Positions.Modified", () => Positions.InvokeModified(position));
        }

        private void OnPositionClosed(PositionClosedDataMessage message)
        {
            var position = _smallPositionStorage.GetById(message.Id);
            // A missing id, or one already removed from the list, stops here without an event, so
            // a repeated close raises Closed only once; the storage entry stays in place.
            if (position == null || !_liveItems.Remove(position))
            {
                return;
            }

            _safeExecuteService.Execute("Positions.Closed", () => Positions.InvokeClosed(position, message.CloseReason));
        }

        /// <summary>
        /// Reuses the stored instance of a known id, so references the algo holds stay valid.
        /// </summary>
        private RealPosition Update(PositionData data)
        {
            var position = _smallPositionStorage.GetById(data.Id);
            if (position == null)
            {
                // A new id gets one instance that is stored at once, so every later message for
                // that id finds and updates the same object.
                position = new RealPosition(_trade, _timeService) { Id = data.Id };
                _smallPositionStorage.Add(position);
            }

            position.SymbolName = data.SymbolCode;
            position.TradeType = data.TradeType;
            position.VolumeInUnits = data.VolumeInUnits;
            // The division is done in decimal: 150000 units with LotSize 100000 gives 1.5, and a
            // LotSize of 0 yields 0 instead of letting decimal division throw.
            position.Quantity = data.LotSize == 0 ? 0 : (double) ((decimal) data.VolumeInUnits / data.LotSize);
            position.EntryPrice = data.EntryPrice;
            position.EntryTimeInUtc = data.EntryTimeInUtc;
            position.StopLoss = data.StopLoss;
            position.TakeProfit = data.TakeProfit;
            position.Pips = data.Pips;
            position.HasTrailingStop = data.HasTrailingStop;
            position.StopLossTriggerMethod = data.StopLossTriggerMethod;
            position.GrossProfit = data.GrossProfit;
            position.NetProfit = data.NetProfit;
            position.Swap = data.Swap;
            position.Commissions = data.Commissions;
            position.Label = data.Label;
            position.Comment = data.Comment;
            return position;
        }

        public void Dispose()
        {
            // Removes the same four handlers; the list and storage keep their last contents.
            _messageDispatcher.Unsubscribe<InitializeAccountDataMessage>(OnInitializeAccountMessage);
            _messageDispatcher.Unsubscribe<PositionOpenedDataMessage>(OnPositionOpened);
            _messageDispatcher.Unsubscribe<PositionChangedDataMessage>(OnPositionChanged);
            _messageDispatcher.Unsubscribe<PositionClosedDataMessage>(OnPositionClosed);
        }
    }
}
