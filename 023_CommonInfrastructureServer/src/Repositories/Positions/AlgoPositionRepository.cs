/*
 * Keeps a dictionary of positions in step with an underlying position repository, but holds back
 * positions whose accepted orders carry protections until the protection container reports the
 * outcome. When the underlying repository becomes ready, the dictionary is reloaded and this
 * repository marks itself ready. An execution event that needs protections raises
 * BeforeProtectionApplied and hands the position to the container. The container's
 * ProtectionApplied then adds or updates the position and raises AfterProtectionApplied. Other
 * execution events and margin or trailing stop changes update the dictionary directly. A close
 * forces pending protections, removes the position and raises PositionClosed. The loading state
 * and its event are forwarded from the underlying repository.
 */
using System;
using System.Linq;
using Common.Domain.AlgoModel.Repositories;
using Common.Domain.Connection;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Dictionary;
using Common.Domain.Trading;
using Common.Domain.Trading.Positions;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Server.Repositories.Positions
{
    [Export(InstanceKind.Single, typeof(IAlgoPositionRepository))]
    public class AlgoPositionRepository : RepositoryBase, IAlgoPositionRepository
    {
        private readonly IAlgoPositionProtectionWrappersContainer _algoPositionProtectionWrappersContainer;
        private readonly IRepositoryDomainObjectsDictionary<IPosition> _positions;
        private readonly IPositionRepositoryWithProtoEvent _positionRepository;
        private readonly IRepositoryDomainObjectsDictionaryFactory _repositoryDomainObjectsDictionaryFactory;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("PositionRepository");

        public AlgoPositionRepository(IServerCommunicator serverCIdMainConnectionManager, IPositionRepositoryWithProtoEvent positionRepository, IRepositoryDomainObjectsDictionaryFactory repositoryDomainObjectsDictionaryFactory, IAlgoPositionProtectionWrappersContainer positionProtectionWrappersContainer)
            : base(serverCIdMainConnectionManager)
        {
            _positionRepository = positionRepository;
            _repositoryDomainObjectsDictionaryFactory = repositoryDomainObjectsDictionaryFactory;
            // The dictionary is created once and is cleared and refilled on each ready signal.
            _positions = _repositoryDomainObjectsDictionaryFactory.Create<IPosition>();
            _algoPositionProtectionWrappersContainer = positionProtectionWrappersContainer;

            _algoPositionProtectionWrappersContainer.ProtectionApplied += OnProtectionApplied;
            _positionRepository.IsReadyChanged += OnPositionRepositoryIsReadyChanged;
            _positionRepository.PositionChanged += OnPositionChanged;
            _positionRepository.PositionClosed += OnPositionClosed;

            // Called once here so that an underlying repository which is already ready is loaded
            // without waiting for the event.
            OnPositionRepositoryIsReadyChanged();
        }

        public IRepositoryItems<IPosition> Items => _positions;

        public long? TryGetOpenOrderId(IPosition position)
        {
            return _positionRepository.GetOpenOrderId(position);
        }

        public event Action<string, IPosition> PositionOpened;

        public event Action<string, IPosition> PositionUpdated;

        public event Action<PositionClosedArgs> PositionClosed;

        public event Action<string> BeforeProtectionApplied;

        public event Action<ProtectionAppliedEventArgs> AfterProtectionApplied;

        public bool IsLoading => _positionRepository.IsLoading;

        /// <summary>
        /// Handlers are attached directly to the underlying repository's event, so this repository
        /// never raises IsLoadingChanged itself.
        /// </summary>
        public event Action IsLoadingChanged
        {
            add => _positionRepository.IsLoadingChanged += value;
            remove => _positionRepository.IsLoadingChanged -= value;
        }

        private void OnPositionRepositoryIsReadyChanged()
        {
            // Only the transition to ready is handled. When the underlying repository stops being
            // ready, the items and IsReady stay as they are.
            if (_positionRepository.IsReady)
            {
                // Clearing first means a repeated ready signal replaces the items instead of
                // duplicating them.
                Clear();
                _positions.AddRange(_repositoryDomainObjectsDictionaryFactory.Create(_positionRepository.Positions));
                IsReady = true;
            }
        }

        private void Clear()
        {
            _positions.Clear();
        }

        private void OnProtectionApplied(ProtectionAppliedEventArgs protectionAppliedEventArgs)
        {
            // The position carried by the wrapper is added or updated, so PositionOpened or
            // PositionUpdated is raised before AfterProtectionApplied.
            AddOrUpdatePosition(protectionAppliedEventArgs.Position, protectionAppliedEventArgs.CmdId);

            AfterProtectionApplied.Raise(protectionAppliedEventArgs);
        }

        /// <summary>
        /// Returns true only for OrderAccepted with an opened position, one of the listed order
        /// types, no reduction of the position volume, and protection on either the order or the
        /// position. For example, an accepted market order with a stop loss on a newly opened
        /// position waits. The same order without any protection is applied directly.
        /// </summary>
        private static bool NeedToWaitProtections(ProtoExecutionEvent protoExecutionEvent)
        {
            if (protoExecutionEvent.ExecutionType != ProtoExecutionType.OrderAccepted
                || protoExecutionEvent.Position?.PositionStatus != ProtoPositionStatus.Opened)
            {
                return false;
            }

            var protoOrder = protoExecutionEvent.Order;
            var protoPosition = protoExecutionEvent.Position;

            if (protoOrder.OrderType != ProtoOrderType.Market &&
                protoOrder.OrderType != ProtoOrderType.Limit &&
                protoOrder.OrderType != ProtoOrderType.Stop &&
                protoOrder.OrderType != ProtoOrderType.StopLimit &&
                protoOrder.OrderType != ProtoOrderType.Quote)
            {
                return false;
            }

            if (IsReducePositionVolume(protoOrder, protoPosition))
            {
                return false;
            }

            return IsProtectionSpecified(protoOrder) || IsProtectionSpecified(protoPosition);
        }

        /// <summary>
        /// An order only counts as a reduction when its trade side differs from the position's and
        /// the position carries no stop loss or take profit. Equal sides, including both sides
        /// being null, are never a reduction. An opposite-side order on a protected position still
        /// waits.
        /// </summary>
        private static bool IsReducePositionVolume(ProtoOrder protoOrder, ProtoPosition protoPosition)
        {
            if (protoOrder.TradeData?.TradeSide == protoPosition.TradeData?.TradeSide)
            {
                return false;
            }

            if (IsProtectionSpecified(protoPosition))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The protobuf ShouldSerialize methods are used to test whether each field is present.
        /// Orders count both absolute and relative levels, while positions count only absolute
        /// ones.
        /// </summary>
        private static bool IsProtectionSpecified(ProtoOrder protoOrder)
        {
            return protoOrder.ShouldSerializeStopLoss()
                   || protoOrder.ShouldSerializeTakeProfit()
                   || protoOrder.ShouldSerializeRelativeStopLoss()
                   || protoOrder.ShouldSerializeRelativeTakeProfit();
        }

        private static bool IsProtectionSpecified(ProtoPosition protoPosition)
        {
            return protoPosition.ShouldSerializeStopLoss()
                   || protoPosition.ShouldSerializeTakeProfit();
        }

        private void OnPositionChanged(PositionChangedArgs positionChangedArgs)
        {
            // Event types other than the three matched here are ignored.
            switch (positionChangedArgs.ProtoEvent)
            {
                case ProtoExecutionEvent protoExecutionEvent:
                    ProcessProtoExecutionEvent(positionChangedArgs, protoExecutionEvent);
                    break;
                case ProtoMarginChangedEvent _:
                case ProtoTrailingSLChangedEvent _:
                    // Margin and trailing stop changes only update positions already in the
                    // dictionary and never add new ones.
                    UpdatePosition(positionChangedArgs.Position, positionChangedArgs.CmdId);
                    break;
            }
        }

        private void ProcessProtoExecutionEvent(PositionChangedArgs positionChangedArgs, ProtoExecutionEvent protoExecutionEvent)
        {
            // Without a command id there is nothing to key a wrapper on, so the event falls
            // through to the direct add or update path.
            if (positionChangedArgs.CmdId != null && NeedToWaitProtections(protoExecutionEvent))
            {
                bool isReduceWithProtections;
                // The reverse flag is set only when both the order and the position are protected,
                // the sides match and the executed volume exceeds the position volume. A null
                // operand makes the lifted > comparison false. With the flag set, the container
                // waits for a full fill.
                if (IsProtectionSpecified(protoExecutionEvent.Order)
                    && IsProtectionSpecified(protoExecutionEvent.Position)
                    && protoExecutionEvent.Order?.ExecutedVolume > protoExecutionEvent.Position?.TradeData?.Volume
                    && protoExecutionEvent.Order?.TradeData?.TradeSide == protoExecutionEvent.Position?.TradeData?.TradeSide)
                {
                    isReduceWithProtections = true;
                }
                else
                {
                    isReduceWithProtections = false;
                }

                // Raised before AddAndExecute so listeners hear of the wait before the wrapper can
                // complete and trigger AfterProtectionApplied.
                BeforeProtectionApplied.Raise(positionChangedArgs.CmdId);
                _algoPositionProtectionWrappersContainer.AddAndExecute(positionChangedArgs.CmdId, positionChangedArgs.Position, isReduceWithProtections);
            }
            else if (protoExecutionEvent.ExecutionType != ProtoExecutionType.OrderFilled || protoExecutionEvent.Order.OrderType == ProtoOrderType.Market) // Pending to Position transition
            {
                AddOrUpdatePosition(positionChangedArgs.Position, positionChangedArgs.CmdId);
            }
        }

        private void AddOrUpdatePosition(IPosition position, string cmdId)
        {
            // Positions are matched by Id. A new id is added and raises PositionOpened, and a
            // known id is delegated to UpdatePosition.
            if (_positions.ContainsKey(position.Id))
            {
                UpdatePosition(position, cmdId);
                return;
            }

            _logger.Info("New position. Try add position");
            _positions.Add(position);
            PositionOpened.Raise(cmdId, position);
        }

        private void UpdatePosition(IPosition position, string cmdId)
        {
            // An unknown id is silently ignored and no event is raised.
            if (!_positions.TryGetValue(position.Id, out var findPosition))
            {
                return;
            }

            _logger.Info("Positions exist. Try update position");
            // The stored instance is updated in place, but PositionUpdated carries the incoming
            // position object rather than the stored one.
            findPosition.Update(position);
            PositionUpdated.Raise(cmdId, position);
        }

        private void OnPositionClosed(PositionClosedArgs positionClosedArgs)
        {
            // Pending wrappers for this position are forced first. If one completes synchronously
            // and re-adds the position through OnProtectionApplied, the removal that follows still
            // drops it.
            _algoPositionProtectionWrappersContainer.ForcePositionProtectionsApplyIfNeeded(positionClosedArgs.Position.Id);
            _positions.Remove(positionClosedArgs.Position);
            PositionClosed.Raise(positionClosedArgs);
        }

        /// <summary>
        /// Unsubscribes from all four events and empties the dictionary. The injected repository
        /// and container are not disposed here.
        /// </summary>
        public override void Dispose()
        {
            _positionRepository.IsReadyChanged -= OnPositionRepositoryIsReadyChanged;
            _algoPositionProtectionWrappersContainer.ProtectionApplied -= OnProtectionApplied;
            _positionRepository.PositionChanged -= OnPositionChanged;
            _positionRepository.PositionClosed -= OnPositionClosed;
            Clear();
            base.Dispose();
        }
    }
}
