/*
 * Connects over the hub connection with a 120-second timeout, then moves to the version check on
 * success or to the error state on failure. The state creates its own private cancellation token
 * on entry and cancels it on exit. This stops a pending connect attempt when the machine leaves
 * the state.
 */
using System;
using Common.Connection;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Common.Infrastructure.Connection.Connections.CId;
using Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States
{
    [Export(InstanceKind.PerDependency, typeof (Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States.ConnectState))]
    public class ConnectState : CIdAuthenticationStateBase
    {
        /// <summary>
        /// Seconds, passed to TimeSpan.FromSeconds when the connect promise is wrapped.
        /// </summary>
        private const int Timeout = 120;
        private readonly IHubConnectPromiseFactory _cIdConnectPromiseFactory;
        private readonly IPowerConsumingMainThreadTimerFactory _timerFactory;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        /// <summary>
        /// Null until Enter runs, which is why Exit uses a null-conditional call.
        /// </summary>
        private IPrivateCancellationToken _privateCancellationToken;

        public ConnectState(ICIdAuthenticationStateContext context,
            IHubConnectPromiseFactory cIdConnectPromiseFactory,
            IPowerConsumingMainThreadTimerFactory timerFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory) : base(context)
        {
            _cIdConnectPromiseFactory = cIdConnectPromiseFactory;
            _timerFactory = timerFactory;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
        }

        public override void Enter()
        {
            base.Enter();
            // A fresh token per entry; its public side goes to the connect promise instead of the
            // context's token, so Exit can cancel only this attempt.
            _privateCancellationToken = _privateCancellationTokenFactory.Create();
            // The wrap uses a main-thread timer factory, so the timeout fires on the main thread.
            var promise = _cIdConnectPromiseFactory.Create(Connection, _privateCancellationToken.PublicToken).WrapWithTimeout(_timerFactory, TimeSpan.FromSeconds(Timeout));
            promise.OnSuccess(r =>
                            {
                                Transition.MoveToCheckApplicationVersionState();
                            })
                .OnFailure(OnFailure);
        }

        /// <summary>
        /// Only a ServerResult is inspected. Any other failed result type yields a non-timeout
        /// HubConnectionError.
        /// </summary>
        private void OnFailure(PromiseResult promiseResult)
        {
            var serverResult = promiseResult as ServerResult;
            // For example, a ServerResult whose Error is a TimeoutError produces
            // HubConnectionError(true); a null or other error produces HubConnectionError(false).
            var error = new HubConnectionError(serverResult !=  null && serverResult.Error is TimeoutError);
            Transition.MoveToErrorState(error);
        }

        /// <summary>
        /// Cancels before base.Exit; TryCancel is used so that calling it on an already finished
        /// token is tolerated.
        /// </summary>
        public override void Exit()
        {
            _privateCancellationToken?.TryCancel();
            base.Exit();
        }
    }
}
