/*
 * Runs one authentication attempt through a state machine and turns its final outcome into a typed
 * result for this promise. The constructor creates the machine, subscribes to Finished and then
 * starts it. When the machine finishes, the pluggable strategy builds either a success result from
 * the auth response or a failure result from the error, and that result is raised as completion.
 * Cleanup detaches the handler and disposes the machine.
 */
using Common.Domain.CId;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Infrastructure.Server.Connection.CId.Authentication.Promises.Strategies;
using Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine;
using Core.Framework.Extension.Cancellation;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.Promises
{
    public sealed class CIdAuthenticationPromise<TResult> : Promise<TResult> where TResult: CIdAuthenticationResult
    {
        private readonly ICIdAuthenticationPromiseStrategy<TResult> _resultStrategy;
        private readonly ICIdAuthenticationStateMachine _stateMachine;

        public CIdAuthenticationPromise(bool isAlreadyAuthenticated, object authRequestOrNull, ICIdConnection connection, ICIdAuthenticationPromiseStrategy<TResult> resultStrategy, IPublicCancellationToken cancellationToken, ICIdAuthenticationStateMachineFactory stateMachineFactory) : base(cancellationToken)
        {
            _resultStrategy = resultStrategy;
            _stateMachine = stateMachineFactory.Create(isAlreadyAuthenticated, authRequestOrNull, connection, cancellationToken);
            // Subscribing before Run matters. If the machine reaches a final state while Run is
            // still executing, Finished would otherwise fire before anyone is listening.
            _stateMachine.Finished += OnFinished;
            _stateMachine.Run();
        }

        protected override void Cleanup()
        {
            _stateMachine.Finished -= OnFinished;
            _stateMachine.Dispose();
            // The handler is removed and the machine disposed before base cleanup runs.
            base.Cleanup();
        }

        private void OnFinished(FinishedEventArgs args)
        {
            // Success is attempted before failure. Each attempt is skipped when its value is null,
            // so if both the response and the error are null, nothing completes here.
            TryToCompleteWithSuccess(args.AuthResponse);
            TryToCompleteWithFailure(args.Error);
        }

        private void TryToCompleteWithFailure(Error error)
        {
            if (error == null)
            {
                return;
            }

            var result = _resultStrategy.CreateFailedResult(error);
            RaiseCompleted(result);
        }

        private void TryToCompleteWithSuccess(object authResponse)
        {
            if (authResponse == null)
            {
                return;
            }

            var result = _resultStrategy.CreateSuccessfulResult(authResponse);
            RaiseCompleted(result);
        }
    }
}
