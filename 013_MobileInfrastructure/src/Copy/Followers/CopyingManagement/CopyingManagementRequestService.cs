/*
 * Sends follower management requests through the copy communicator and turns the server's replies
 * into domain results. The three requests are creating a follower with a deposit, stopping
 * following and starting following again. Each public method asserts it runs on the main thread
 * and throws InvalidOperationException if the ready status is false. It then builds a protobuf
 * request and awaits the response with the caller's cancellation token. On failure it picks a
 * user-facing description from the error code, while the server's error code is passed into the
 * returned Error unchanged.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Connection.Tasks;
using Core.Container.Attributes;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Core.Framework.Extension;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Copy;
using Mobile.Domain.Copy.Followers.CopyingManagement;
using Mobile.Domain.Copy.Followers.CopyingManagement.RestartCopying;
using Mobile.LocalizedStrings;
using StartCopyingResult = Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.StartCopyingResult;

namespace Mobile.Infrastructure.Copy.Followers.CopyingManagement {
    [Export(InstanceKind.Single, "Copy", typeof(ICopyingManagementRequestService))]
    public class CopyingManagementRequestService
        : ReadyStatusWrapper,
          ICopyingManagementRequestService {
        private readonly ICopyCommunicator _communicator;

        /// <summary>
        /// The communicator is handed to the base wrapper, whose IsReady is the status that
        /// CheckIsReady reads.
        /// </summary>
        public CopyingManagementRequestService(ICopyCommunicator communicator) : base(communicator) {
            _communicator = communicator;
        }

        public async Task<StartCopyingResult> SendStartCopyingAsync(
            Domain.Copy.StrategyProviders.IStrategyProvider strategyProvider,
            Common.Domain.CId.Account.ICIdTraderAccount cIdTraderAccount,
            decimal deposit,
            IPublicCancellationToken cancellationToken) {
            ThreadAssert.IsMain();
            CheckIsReady();
            // The deposit is converted using the account's DepositCurrencyDigits as its precision,
            // and NewWay is always sent as true.
            var request = new ProtoJMCreateFollowerReq {
                StrategyProviderId = strategyProvider.Id,
                Deposit = deposit.ToProtoMoneyWithPrecision(cIdTraderAccount.DepositCurrencyDigits),
                PlantId = cIdTraderAccount.PlantId,
                TraderLogin = cIdTraderAccount.TraderLogin,
                NewWay = true,
            };
            var response =
                await _communicator.SendRequestAsTask<ProtoJMCreateFollowerRes>(request, cancellationToken);

            // On success the server's strategy follower id becomes the result, and the error
            // branch below is reached only when Succeed is false.
            if (response.Succeed) {
                return new StartCopyingResult(response.Response.StrategyFollowerId);
            }

            var errorCode = response.Error.ErrorCode;
            var serverDescription = response.Error.Description;

            string description;
            // The max-followers code always gets the localized message, even when the server sent
            // a description. Any other code uses the server's description if it has characters.
            // Otherwise it formats the generic failure template with the strategy name, so a
            // strategy named X gets that template with X in place of {0}.
            switch (errorCode) {
                case "CH_MAX_FOLLOWERS_PER_STRATEGY_REACHED":
                    description = MobileStrings
                        .ThisStrategyHasReachedTheMaximumNumberOfFollowersAndItIsNotPossibleForYouToFollowItAtTheMoment;
                    break;
                default:
                    description = serverDescription.HasChars()
                        ? serverDescription
                        : string.Format(
                            MobileStrings.Copy_CopyingNotStartedNotification_FailedToStartCopying__0__Strategy,
                            strategyProvider.Name);
                    break;
            }

            return new StartCopyingResult(new Error(errorCode, description));
        }

        public async Task<bool> SendStopCopyingAsync(
            Domain.Copy.Followers.IFollower follower,
            IPublicCancellationToken cancellationToken) {
            ThreadAssert.IsMain();
            CheckIsReady();
            var request = new ProtoJMStopFollowingReq {
                StrategyFollowerId = follower.Id,
            };
            var response =
                await _communicator.SendRequestAsTask<ProtoJMStopFollowingRes>(request, cancellationToken);

            // Only the success flag is returned, and any error details in the response are
            // discarded.
            return response.Succeed;
        }

        public async Task<RestartCopyingResult> SendRestartCopyingAsync(
            Domain.Copy.Followers.IFollower follower,
            IPublicCancellationToken cancellationToken) {
            ThreadAssert.IsMain();
            CheckIsReady();
            var request = new ProtoJMStartFollowingReq {
                StrategyFollowerId = follower.Id,
            };
            var response =
                await _communicator.SendRequestAsTask<ProtoJMStartFollowingRes>(request, cancellationToken);

            if (response.Succeed) {
                return RestartCopyingResult.Success;
            }

            var errorCode = response.Error.ErrorCode;
            var serverDescription = response.Error.Description;

            // Here the fallback is a generic apology rather than a strategy-specific message. The
            // server's description is used only for CH_FOLLOWING_NOT_ALLOWED, and for any other
            // unrecognized code it is ignored even when non-empty.
            var description =
                errorCode switch {
                    "CH_MAX_FOLLOWERS_PER_STRATEGY_REACHED" =>
                        MobileStrings.ThisStrategyHasReachedTheMaximumNumberOfFollowersAndItIsNotPossibleForYouToFollowItAtTheMoment,
                    "CH_FOLLOWING_NOT_ALLOWED" =>
                        serverDescription.HasChars()
                            ? serverDescription
                            : MobileStrings
                                .WeApologizeForTheInconveniencePleaseTryAgainLaterIfTheProblemPersistsPleaseContactSupport,
                    _ =>
                        MobileStrings
                            .WeApologizeForTheInconveniencePleaseTryAgainLaterIfTheProblemPersistsPleaseContactSupport,
                };

            return new RestartCopyingResult(new Error(errorCode, description));
        }

        /// <summary>
        /// Called first in every public request method, so no request is sent while the
        /// communicator-backed status is not ready.
        /// </summary>
        private void CheckIsReady() {
            if (IsReady == false) {
                throw new InvalidOperationException("CopyingManagementRequestService is not ready");
            }
        }
    }
}
