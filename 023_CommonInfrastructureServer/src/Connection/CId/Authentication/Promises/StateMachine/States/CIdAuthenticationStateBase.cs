/*
 * Base for every authentication state. It copies the connection, transition and cancellation token
 * out of the context at construction and provides empty Enter and Exit hooks for subclasses to
 * override.
 */
using Common.Domain.CId;
using Core.Framework.Extension.Cancellation;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States
{
    public abstract class CIdAuthenticationStateBase : ICIdAuthenticationState
    {
        /// <summary>
        /// The values are read once, so a state keeps the connection and transition the context
        /// held when the state was created.
        /// </summary>
        protected CIdAuthenticationStateBase(ICIdAuthenticationStateContext context)
        {
            Connection = context.Connection;
            Transition = context.Transition;
            CancellationToken = context.CancellationToken;
            Context = context;
        }

        protected ICIdAuthenticationStateContext Context { get; }
        protected IPublicCancellationToken CancellationToken { get; }
        protected ICIdAuthenticationTransition Transition { get; }
        protected ICIdConnection Connection { get; }

        /// <summary>
        /// Subclasses call base.Enter first; final states leave both hooks empty.
        /// </summary>
        public virtual void Enter()
        {
        }

        public virtual void Exit()
        {
        }
    }
}
