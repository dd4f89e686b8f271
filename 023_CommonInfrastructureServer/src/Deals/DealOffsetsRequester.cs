/*
 * Asks the server for the offsets of one deal and reports the answer through a promise.
 * RequestDealOffsetList builds a ProtoDealOffsetListReq and sends it through the communicator.
 * When the reply arrives, it translates both offset lists into domain offsets and completes the
 * promise with success and a DealOffsets. If no ProtoDealOffsetListRes can be read from the reply,
 * it completes the promise with failure and null.
 */
using Common.Domain.Deals;
using Common.Domain.Promises;
using Common.Domain.Promises.Requests;
using Common.Domain.Connection;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Common.Infrastructure.Server.Translators;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Server.Deals
{
    [Export(InstanceKind.Single, typeof(global::Common.Domain.Deals.IDealOffsetsRequester))]
    public class DealOffsetsRequester : IDealOffsetsRequester
    {
        private readonly ICommunicator _communicator;
        private readonly IProtoDomainOneWayTranslator<ProtoDealOffset, IOffset> _translator;

        public DealOffsetsRequester(IServerCommunicator communicator,
            IProtoDomainOneWayTranslator<ProtoDealOffset, IOffset> translator)
        {
            _communicator = communicator;
            _translator = translator;
        }

        public IPromise<GetDealOffsetsPromiseResult> RequestDealOffsetList(long dealId)
        {
            var asyncAction = new Promise<GetDealOffsetsPromiseResult>();

            var request = new ProtoDealOffsetListReq
            {
                DealId = dealId
            };

            // The promise is returned before this callback runs, so callers must wait for it to
            // complete rather than read a result right away.
            _communicator.SendRequest(request).OnComplete(args =>
            {
                if (!args.TryGetResponse<ProtoDealOffsetListRes>(out var response))
                {
                    // A failed or mismatched reply still completes the promise, so waiters are
                    // released, but the offsets are null and callers must check the success flag
                    // first.
                    asyncAction.RaiseCompleted(new GetDealOffsetsPromiseResult(false, null));
                    return;
                }

                // Both lists pass through the same one-way translator, one entry at a time, and
                // become arrays for DealOffsets.
                var offsetBy = response.OffsetBy.SelectArray(_translator.ToDomain);
                var offsetting = response.Offsetting.SelectArray(_translator.ToDomain);

                var dealOffsetList = new DealOffsets(
                    offsetsBy: offsetBy,
                    offsetting: offsetting
                );

                asyncAction.RaiseCompleted(new GetDealOffsetsPromiseResult(true, dealOffsetList));
            });

            return asyncAction;
        }
    }
}
