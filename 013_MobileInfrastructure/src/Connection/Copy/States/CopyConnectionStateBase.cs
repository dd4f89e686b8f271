using Common.Domain.CId;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Mobile.Domain.Connection.Copy;
using Mobile.Infrastructure.Connection.Copy.Contexts;

namespace Mobile.Infrastructure.Connection.Copy.States
{
    /// <summary>
    /// Context and Transition are null until Initialize, which the state machine calls before
    /// Enter. States after Disconnected carry the login they serve; a login asked for while one is
    /// running gets the running one's promise.
    /// </summary>
    public abstract class CopyConnectionStateBase : ICopyConnectionState
    {
        protected CopyConnectionStateBase(ILoginWithTokenContext loginContext)
        {
            LoginContext = loginContext;
        }

        public abstract CIdMainConnectionState ConnectionState { get; }

        protected ILoginWithTokenContext LoginContext { get; }

        protected ICopyConnectionManagerStateContext Context { get; private set; }

        protected ICopyConnectionStateTransition Transition { get; private set; }

        protected ICopyConnection Connection => Context.Connection;

        public void Initialize(ICopyConnectionManagerStateContext context, ICopyConnectionStateTransition transition)
        {
            Context = context;
            Transition = transition;
        }

        public virtual IPromise<CIdTokenAuthenticationResult> LoginWithToken(string authToken, string reconnectToken)
        {
            return LoginContext.LoginPromise;
        }

        public virtual void OnDisconnected(DisconnectReason disconnectReason)
        {
        }

        public virtual void Enter()
        {
        }

        public virtual void Exit()
        {
        }
    }
}
