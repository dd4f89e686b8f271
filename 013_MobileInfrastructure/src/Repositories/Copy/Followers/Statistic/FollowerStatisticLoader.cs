/*
 * Loads a followed trader's statistics from the copy service. Both methods first wait for the
 * communicator to be ready, then send a request keyed by the follower's trader login and plant id.
 * Day statistics come back translated, and the initial balance is converted with ToMoneyFromCents.
 * A failed request yields an empty list or null rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Extensions;
using Common.Infrastructure.Server.Statistic;
using Core.Container.Attributes;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Time;
using Mobile.Domain.Copy;
using Mobile.Domain.Copy.Followers;

namespace Mobile.Infrastructure.Repositories.Copy.Followers.Statistic
{
    [Export(InstanceKind.Single, "Copy", typeof(IFollowerStatisticLoader))]
    public class FollowerStatisticLoader : IFollowerStatisticLoader
    {
        private readonly ICopyCommunicator _copyCommunicator;
        private readonly ICopyStatisticTranslator _translator;

        /// <summary>
        /// Shared zero-length result, returned on every failed statistics request.
        /// </summary>
        private static readonly ISymbolDayStatistic[] _emptyStatisticsList = new ISymbolDayStatistic[0];

        public FollowerStatisticLoader(ICopyCommunicator copyCommunicator, ICopyStatisticTranslator translator)
        {
            _copyCommunicator = copyCommunicator;
            _translator = translator;
        }

        public async Task<IEnumerable<ISymbolDayStatistic>> LoadTradeStatisticAsync(IFollower follower, DateTime from, DateTime to, IPublicCancellationToken cancellationToken)
        {
            await _copyCommunicator.ReadyAsync(cancellationToken);

            // Both date bounds go to the server as milliseconds since 1970, converted by
            // UnixTimeFormatHelper.
            var request = new ProtoJMTraderStatisticsReq
                {
                    TraderLogin = follower.TraderLogin,
                    PlantId = follower.PlantId,
                    FromDate = UnixTimeFormatHelper.GetTotalMillisecondsFrom1970(from),
                    ToDate = UnixTimeFormatHelper.GetTotalMillisecondsFrom1970(to),
                };
            var requestResult = await _copyCommunicator.SendRequestAsTask<ProtoJMTraderStatisticsRes>(request, cancellationToken);
            if (!requestResult.Succeed)
            {
                return _emptyStatisticsList;
            }

            // Select is deferred, so the translator runs only when the caller enumerates the
            // result; the repository forces this with ToArray.
            return requestResult.Response.Statistic.Select(statistics => _translator.Translate(statistics));
        }

        public async Task<decimal?> LoadInitialBalanceAsync(IFollower follower, IPublicCancellationToken cancellationToken)
        {
            await _copyCommunicator.ReadyAsync(cancellationToken);

            var request = new ProtoJMGetTraderInitialBalanceReq
                {
                    TraderLogin = follower.TraderLogin,
                    PlantId = follower.PlantId
                };
            var result = await _copyCommunicator.SendRequestAsTask<ProtoJMGetTraderInitialBalanceRes>(request, cancellationToken);
            // Returns null on failure, which callers can tell apart from a real zero balance.
            return result.Succeed ? result.Response.Balance.ToMoneyFromCents() : (decimal?)null;
        }
    }
}
