/*
 * Serves followers from the copy connection. A list request returns the full set, translated to
 * domain followers. Pushed follower events become created, deleted or updated events. IsReady is
 * true only when the translator is ready and the request status allows follower requests, and it
 * is recomputed whenever either of them changes. Pushed events are handled strictly in turn by
 * chaining each one onto the task of the previous one. Their translations use an instance token
 * that Dispose cancels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Connection.Tasks;
using Common.Domain.Extensions;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Copy;
using Mobile.Domain.Copy.Followers;
using Mobile.Infrastructure.Translators;

namespace Mobile.Infrastructure.Repositories.Copy.Followers
{
    [Export(InstanceKind.Single, "Copy", typeof (IFollowersLoadingService))]
    public class FollowersLoadingService : ReadyStatusProviderBase, IFollowersLoadingService
    {
        private readonly ICopyAvailableRequestsStatusReader _availableRequestsStatusReader;
        private readonly ICopyCommunicator _copyCommunicator;
        private readonly IDisposable _followerEventSubscription;
        /// <summary>
        /// Cancelled on Dispose, so push-event translations still pending stop instead of raising
        /// events after teardown.
        /// </summary>
        private readonly CancellationToken _instanceCancellationToken;
        private readonly IFollowerMultiTranslator _translator;
        private readonly CancellationTokenSource _instanceCancellationTokenSource;
        /// <summary>
        /// Tail of the event chain. It starts as a completed task so the first event does not wait.
        /// </summary>
        private Task _lastFollowerEventTask = Task.FromResult(true);

        public FollowersLoadingService(IFollowerMultiTranslator translator, ICopyCommunicator copyCommunicator, ICopyAvailableRequestsStatusReader availableRequestsStatusReader) : base(ThreadKind.Main)
        {
            _translator = translator;
            _copyCommunicator = copyCommunicator;
            _availableRequestsStatusReader = availableRequestsStatusReader;

            _translator.IsReadyChanged += UpdateIsReady;
            _availableRequestsStatusReader.StatusChanged += UpdateIsReady;
            _followerEventSubscription = _copyCommunicator.RegisterCallback<ProtoJMFollowerEvent>(ProcessProtoJMFollowerEventIfPossible);

            _instanceCancellationTokenSource = new CancellationTokenSource();
            _instanceCancellationToken = _instanceCancellationTokenSource.Token;

            // Computed once here because the two handlers only fire on later changes.
            UpdateIsReady();
        }

        #region IFollowersLoadingService

        /// <summary>
        /// Returns null when not ready, or when the request result is null or not succeeded;
        /// callers treat null as "no data". The translation uses the caller's token.
        /// </summary>
        public async Task<IEnumerable<IFollower>> LoadFollowers(IPublicCancellationToken cancellationToken)
        {
            if (!IsReady)
                return null;

            var request = new ProtoJMFollowerListReq();
            var result = await _copyCommunicator.SendRequestAsTask<ProtoJMFollowerListRes>(request, cancellationToken).HandleCancellation();

            if (result == null || !result.Succeed)
                return null;

            return await _translator.ToDomainAsync(result.Response.Follower, cancellationToken.SystemThreadingToken);
        }

        public event Action<IFollower> FollowerCreated;
        public event Action<long> FollowerDeleted;
        public event Action<IFollower> FollowerUpdated;

        #endregion

        private void UpdateIsReady()
        {
            // For example, a ready translator with status FollowersRequestsAllowed gives true; any
            // status other than the two listed gives false, whatever the translator state.
            IsReady = _translator.IsReady &&
                      (_availableRequestsStatusReader.Status == AvailableStatus.AllRequestsAllowed
                       || _availableRequestsStatusReader.Status == AvailableStatus.FollowersRequestsAllowed);
        }

        /// <summary>
        /// Callback for pushed follower events. Events that arrive while not ready are dropped, not
        /// queued for later.
        /// </summary>
        private async void ProcessProtoJMFollowerEventIfPossible(ProtoJMFollowerEvent protoJMFollowerEvent, string cmdId)
        {
            if (!IsReady)
                return;

            // Events are handled one after another in arrival order.
            var previousEventTask = _lastFollowerEventTask;
            // The tail is swapped before any await, so if events A and B arrive back to back, B
            // awaits A's completion task and runs only after A has raised its event.
            var eventCompletion = new TaskCompletionSource<bool>();
            _lastFollowerEventTask = eventCompletion.Task;

            try
            {
                await previousEventTask;

                switch (protoJMFollowerEvent.Action)
                {
                    case ProtoCHStrategyFollowerUpdateAction.FollowerUpdateActionCreated:
                        await TryRaiseFollowerCreatedEvent(protoJMFollowerEvent);
                        break;
                    case ProtoCHStrategyFollowerUpdateAction.FollowerUpdateActionDeleted:
                        RaiseFollowerDeletedEvent(protoJMFollowerEvent);
                        break;
                    case ProtoCHStrategyFollowerUpdateAction.FollowerUpdateActionUpdated:
                        await TryRaiseFollowerUpdatedEvent(protoJMFollowerEvent);
                        break;
                    default:
                        // An unknown action throws here. The finally below still completes this
                        // event's task, so later events are not blocked.
                        throw new ArgumentOutOfRangeException();
                }
            }
            finally
            {
                // Completing in finally keeps the chain moving even when translation or a handler
                // throws.
                eventCompletion.SetResult(true);
            }
        }

        /// <summary>
        /// Translates the single light follower as a one-element array. A null result raises
        /// nothing, and Single expects exactly one translated follower.
        /// </summary>
        private async Task TryRaiseFollowerCreatedEvent(ProtoJMFollowerEvent protoJMFollowerEvent)
        {
            var translatedResult = await _translator
                .ToDomainAsync(protoJMFollowerEvent.LightFollower.AsArray(), _instanceCancellationToken).HandleCancellationForNullable<IEnumerable<IFollower>>();

            if (translatedResult == null)
                return;

            FollowerCreated?.Raise(translatedResult.Single());
        }
        private void RaiseFollowerDeletedEvent(ProtoJMFollowerEvent protoJMFollowerEvent)
        {
            // A delete needs only the id, so it is raised without translation.
            var strategyFollowerId = protoJMFollowerEvent.LightFollower.StrategyFollowerId;
            FollowerDeleted?.Raise(strategyFollowerId);
        }

        /// <summary>
        /// Same path as the created case, but raises FollowerUpdated; the repository then updates
        /// the existing follower or adds it if it is missing.
        /// </summary>
        private async Task TryRaiseFollowerUpdatedEvent(ProtoJMFollowerEvent protoJMFollowerEvent)
        {
            var translatedResult = await _translator
                .ToDomainAsync(protoJMFollowerEvent.LightFollower.AsArray(), _instanceCancellationToken).HandleCancellationForNullable<IEnumerable<IFollower>>();

            if (translatedResult == null)
                return;

            FollowerUpdated?.Raise(translatedResult.Single());
        }

        /// <summary>
        /// Unsubscribes first, so no new events start, then cancels the instance token to end
        /// translations still in flight.
        /// </summary>
        public void Dispose()
        {
            _translator.IsReadyChanged -= UpdateIsReady;
            _availableRequestsStatusReader.StatusChanged -= UpdateIsReady;
            _followerEventSubscription.Dispose();

            _instanceCancellationTokenSource.CancelAndDispose();
        }
    }
}
