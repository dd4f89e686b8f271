/*
 * Runs the application version consistency check over the connection with the run's cancellation
 * token. A passing check moves to the authenticate state. A failing one is mapped to an Error and
 * moves to the error state: a version mismatch becomes a VersionMismatchError, and any other
 * failure a generic connection error.
 */
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Infrastructure.Application.ApplicationVersion;
using Common.Infrastructure.Server.Connection.CId.Promises;
using Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Common.Domain.CId.Authentication;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States
{
    [Export(InstanceKind.PerDependency, typeof(global::Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States.CheckApplicationVersionState))]
    public class CheckApplicationVersionState : CIdAuthenticationStateBase
    {
        private readonly IApplicationVersionConsistencyPromiseFactory _applicationVersionConsistencyPromiseFactory;

        public CheckApplicationVersionState(ICIdAuthenticationStateContext context,
            IApplicationVersionConsistencyPromiseFactory applicationVersionConsistencyPromiseFactory) : base(context)
        {
            _applicationVersionConsistencyPromiseFactory = applicationVersionConsistencyPromiseFactory;
        }

        public override void Enter()
        {
            base.Enter();
            // The success and failure handlers each receive a ValuePromiseResult whose Value says
            // which consistency outcome occurred.
            _applicationVersionConsistencyPromiseFactory.Create(Connection, CancellationToken)
                .OnSuccess(OnVersionCheckSucceeded)
                .OnFailure(OnVersionCheckFailed);
        }

        private void OnVersionCheckFailed(ValuePromiseResult<ApplicationVersionConsistencyPromiseResult> result)
        {
            var error = GetError(result);
            Transition.MoveToErrorState(error);
        }

        /// <summary>
        /// Static because it depends only on the result value.
        /// </summary>
        private static Error GetError(ValuePromiseResult<ApplicationVersionConsistencyPromiseResult> result)
        {
            var value = result.Value;
            switch (value)
            {
                // Only a version mismatch gets its own error type, so callers can tell it apart
                // from general connection failures.
                case ApplicationVersionConsistencyPromiseResult.VersionMismatch:
                    return new VersionMismatchError();

                // Any other failed outcome becomes a plain Error with the localized connection
                // error message.
                default:
                    return new Error(MobileStrings.ConnectionError);
            }
        }

        /// <summary>
        /// The success value is ignored; reaching success is enough to continue.
        /// </summary>
        private void OnVersionCheckSucceeded(ValuePromiseResult<ApplicationVersionConsistencyPromiseResult> result)
        {
            Transition.MoveToAuthenticateState();
        }
    }
}
