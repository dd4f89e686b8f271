/*
 * Tracks one protection wrapper per command id for positions whose protections are being applied,
 * and finishes each wrapper when the server reports an outcome. AddAndExecute creates a wrapper
 * through the factory, subscribes to it, stores it with its reverse flag and then runs it. Server
 * execution events for market orders and order errors with UnknownSymbol are matched to a wrapper
 * by command id and force it to apply protection, as success or failure respectively. When a
 * wrapper raises ProtectionApplied, the container unsubscribes, disposes and removes it, then
 * re-raises the result with the position and command id. Dispose unregisters both server callbacks
 * and disposes the wrappers still pending.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.AlgoModel.Repositories;
using Common.Domain.Connection;
using Common.Domain.Trading;
using Common.Domain.Trading.Positions;
using Common.Infrastructure.Server.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Server.Repositories.Positions
{
    [Export(InstanceKind.Single, typeof(IAlgoPositionProtectionWrappersContainer))]
    public class AlgoPositionProtectionWrappersContainer : IAlgoPositionProtectionWrappersContainer
    {
        private readonly IFactory<string, IPosition, IAlgoPositionProtectionWrapper> _positionProtectionWrapperFactory;
        /// <summary>
        /// Keyed by command id, with one entry per id. Dictionary.Add throws if AddAndExecute is
        /// called twice with the same id while the first wrapper is still pending.
        /// </summary>
        private readonly IDictionary<string, ProtectionWrapperInfo> _protectionWrappers = new Dictionary<string, ProtectionWrapperInfo>();
        private readonly IServerCommunicator _serverCommunicator;

        public AlgoPositionProtectionWrappersContainer(IServerCommunicator serverCommunicator, IFactory<string, IPosition, IAlgoPositionProtectionWrapper> positionProtectionWrapperFactory)
        {
            _positionProtectionWrapperFactory = positionProtectionWrapperFactory;
            _serverCommunicator = serverCommunicator;
            // These callbacks stay registered for the container's lifetime and are removed only in
            // Dispose.
            _serverCommunicator.RegisterCallback<ProtoExecutionEvent>(OnProtoExecutionEventReceived);
            _serverCommunicator.RegisterCallback<ProtoOrderErrorEvent>(OnProtoErrorEventReceived);
        }

        public void AddAndExecute(string cmdId, IPosition position, bool isReversePosition)
        {
            var positionProtectionWrapper = _positionProtectionWrapperFactory.Create(cmdId, position);
            // The handler is attached before Execute so that a wrapper completing during Execute
            // is not missed.
            positionProtectionWrapper.ProtectionApplied += OnProtectionApplied;

            // The entry must exist before Execute because OnProtectionApplied looks it up with the
            // indexer, which throws KeyNotFoundException for a missing key.
            _protectionWrappers.Add(cmdId, new ProtectionWrapperInfo(positionProtectionWrapper, isReversePosition));

            positionProtectionWrapper.Execute();
        }

        public event Action<ProtectionAppliedEventArgs> ProtectionApplied;

        public void ForcePositionProtectionsApplyIfNeeded(long positionId)
        {
            // Iterates over a snapshot because a wrapper that completes inside ApplyProtection
            // reaches OnProtectionApplied, which removes its entry from the dictionary being
            // enumerated.
            foreach (var kvp in _protectionWrappers.ToArray())
            {
                var protectionWrapper = kvp.Value.ProtectionWrapper;
                // Several wrappers can belong to the same position id, and each one is forced,
                // always as a success.
                if (protectionWrapper.Position.Id == positionId)
                {
                    protectionWrapper.ApplyProtection(true);
                }
            }
        }

        private void ForceProtectionApplyByCmdId(string cmdId, bool isSuccess)
        {
            // The null check is needed because Dictionary.TryGetValue throws on a null key.
            // Command ids with no pending wrapper are ignored.
            if (cmdId != null && _protectionWrappers.TryGetValue(cmdId, out var protectionWrapperInfo))
            {
                var protectionWrapper = protectionWrapperInfo.ProtectionWrapper;
                protectionWrapper.ApplyProtection(isSuccess);
            }
        }

        private void OnProtoErrorEventReceived(ProtoOrderErrorEvent protoErrorEvent, string cmdId)
        {
            // Only UnknownSymbol ends a wrapper, and it ends it as a failure. Any other error code
            // leaves the wrapper waiting.
            if (protoErrorEvent.ErrorCode.TranslateToDomain() == ErrorCode.UnknownSymbol)
            {
                ForceProtectionApplyByCmdId(cmdId, isSuccess: false);
            }
        }

        private void OnProtoExecutionEventReceived(ProtoExecutionEvent protoExecutionEvent, string cmdId)
        {
            // The dictionary is read here only to get the IsReverse flag.
            // ForceProtectionApplyByCmdId then looks the entry up again.
            if (cmdId != null && _protectionWrappers.TryGetValue(cmdId, out var protectionWrapperInfo) && IsSupportExecutionEvent(protoExecutionEvent, protectionWrapperInfo.IsReverse))
            {
                ForceProtectionApplyByCmdId(cmdId, isSuccess: true);
            }
        }

        /// <summary>
        /// Decides whether an execution event finishes a wrapper. Non-market orders never do. A
        /// reverse entry finishes only on OrderFilled. Any other entry also finishes on
        /// OrderPartialFill or OrderReplaced, so a market order that is partially filled completes
        /// a normal entry but not a reverse one.
        /// </summary>
        private static bool IsSupportExecutionEvent(ProtoExecutionEvent protoExecutionEvent, bool isReversePosition)
        {
            if (protoExecutionEvent.Order.OrderType != ProtoOrderType.Market)
            {
                return false;
            }

            if (isReversePosition)
            {
                return protoExecutionEvent.ExecutionType == ProtoExecutionType.OrderFilled;
            }

            return protoExecutionEvent.ExecutionType == ProtoExecutionType.OrderFilled ||
                   protoExecutionEvent.ExecutionType == ProtoExecutionType.OrderPartialFill ||
                   protoExecutionEvent.ExecutionType == ProtoExecutionType.OrderReplaced;
        }

        private void OnProtectionApplied(string cmdId, bool isSuccess)
        {
            // Throws KeyNotFoundException if the wrapper raises for a command id that has already
            // been removed.
            var protectionWrapper = _protectionWrappers[cmdId].ProtectionWrapper;
            var position = protectionWrapper.Position;

            // The wrapper is unsubscribed, disposed and removed before the event is raised, so
            // listeners see a container that no longer holds it. The position is read first, so
            // the event can still carry it after disposal.
            DisposePositionProtectionWrapper(protectionWrapper);
            _protectionWrappers.Remove(cmdId);

            ProtectionApplied.Raise(new ProtectionAppliedEventArgs(position, cmdId, isSuccess));
        }

        private void DisposePositionProtectionWrapper(IAlgoPositionProtectionWrapper protectionWrapper)
        {
            protectionWrapper.ProtectionApplied -= OnProtectionApplied;
            protectionWrapper.Dispose();
        }

        public void Dispose()
        {
            _serverCommunicator.UnregisterCallback<ProtoExecutionEvent>(OnProtoExecutionEventReceived);
            _serverCommunicator.UnregisterCallback<ProtoOrderErrorEvent>(OnProtoErrorEventReceived);
            // Each remaining wrapper is unsubscribed before it is disposed, and no
            // ProtectionApplied is raised for it.
            foreach (var protectionWrapperInfo in _protectionWrappers.Values)
            {
                var protectionWrapper = protectionWrapperInfo.ProtectionWrapper;
                protectionWrapper.ProtectionApplied -= OnProtectionApplied;
                protectionWrapper.Dispose();
            }
            _protectionWrappers.Clear();
        }

        /// <summary>
        /// Pairs a wrapper with the reverse flag given to AddAndExecute. IsSupportExecutionEvent
        /// uses that flag to decide which execution types finish the wrapper.
        /// </summary>
        private class ProtectionWrapperInfo
        {
            public ProtectionWrapperInfo(IAlgoPositionProtectionWrapper protectionWrapper, bool isReverse)
            {
                ProtectionWrapper = protectionWrapper;
                IsReverse = isReverse;
            }

            internal IAlgoPositionProtectionWrapper ProtectionWrapper { get; }

            internal bool IsReverse { get; }
        }
    }
}
