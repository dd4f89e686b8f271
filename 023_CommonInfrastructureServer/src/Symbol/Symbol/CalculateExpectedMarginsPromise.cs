/*
 * A one-shot promise that asks the server for expected buy and sell margins on a symbol, given
 * stakes or volumes but not both. The constructor validates the request and may complete at once.
 * Otherwise it queues SendRequest to run once the communicator is ready, tied to the promise's
 * cancellation token. The reply is mapped entry by entry into domain margins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Connection;
using Common.Domain.Extensions;
using Common.Domain.Promises;
using Common.Domain.Promises.Requests;
using Common.ViewModels.Symbols;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using JetBrains.Annotations;

namespace Common.Infrastructure.Server.Symbol.Symbol
{
    [Export(InstanceKind.PerDependency, typeof(ICalculateExpectedMarginsPromise))]
    public partial class CalculateExpectedMarginsPromise : Promise<CalculateExpectedMarginsResult>, ICalculateExpectedMarginsPromise
    {
        private readonly IServerCommunicator _communicator;
        private readonly ExpectedMarginRequest _request;

        [Obsolete("Use async await instead")]
        public CalculateExpectedMarginsPromise(
            [NotNull] IServerCommunicator communicator,
            [NotNull] ExpectedMarginRequest request)
        {
            _communicator = communicator;
            _request = request;

            // A zero symbol id fails at once without contacting the server.
            if (request.SymbolId == 0)
            {
                RaiseCompleted(CalculateExpectedMarginsResult.CreateFailure());
                return;
            }

            // A null array compares as not greater than zero, so only two non-empty arrays reach
            // this failure.
            if (request.Stakes?.Length > 0 && request.Volumes?.Length > 0)
            {
                RaiseCompleted(CalculateExpectedMarginsResult.CreateFailure());
                return;
            }

            if (!(request.Stakes?.Length > 0) && !(request.Volumes?.Length > 0))
            {
                // Nothing to price: completes successfully with an empty list and sends no
                // request. Example: Stakes null and Volumes empty land here.
                RaiseCompleted(CalculateExpectedMarginsResult.CreateSuccess(new List<ExpectedMarginResponse>()));
                return;
            }

            _communicator.InvokeOnceWhenReady(SendRequest, CancellationToken);
        }

        private void SendRequest()
        {
            _communicator.SendRequest(CreateProtoCalculateExpectedMarginReq()).OnComplete(OnRequestCompleted);
        }

        private void OnRequestCompleted(OperationResultArgs args)
        {
            // A failed call, or a reply of any other message type, completes with failure.
            if (!args.Succeed || args.Response is not ProtoCalculateExpectedMarginRes response)
            {
                RaiseCompleted(CalculateExpectedMarginsResult.CreateFailure());
                return;
            }

            var margins = response
                .Margin
                .Select(expectedMargin => ToDomain(response, expectedMargin))
                .ToList();

            RaiseCompleted(CalculateExpectedMarginsResult.CreateSuccess(margins));
        }

        private static ExpectedMarginResponse ToDomain(IProtoMoneyDigits protoMoneyDigits, ProtoExpectedMargin proto)
        {
            // Each entry may carry only one of stake or volume, and having both throws.
            // VolumeOrStake takes the stake when it is set, otherwise the volume.
            if (proto.ShouldSerializeStake() && proto.ShouldSerializeVolume())
                throw new Exception($"ProtoExpectedMargin specifies both Stake({proto.Stake}) and Volume({proto.Volume})");

            return new ExpectedMarginResponse
            {
                BuyMargin = protoMoneyDigits.ToMoneyWithPrecision(proto.BuyMargin),
                SellMargin = protoMoneyDigits.ToMoneyWithPrecision(proto.SellMargin),
                VolumeOrStake = proto.ShouldSerializeStake() ? proto.Stake.ToMoneyFromCents() : proto.Volume.ToMoneyFromCents()
            };
        }
    }
}
