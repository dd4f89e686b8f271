/*
 * Base for repositories whose readiness depends on a communicator. The constructor, which asserts
 * it runs on the main thread, subscribes to the communicator's readiness changes. When the
 * communicator becomes ready the OnAuthenticated hook runs; otherwise IsReady is cleared and
 * OnDisconnected runs. This class never sets IsReady to true, so derived classes do that when
 * their data is loaded. Dispose must also run on the main thread and detaches the handler.
 */
namespace Common.Domain.Repositories
{
    using Common.Domain.Application.Ready;
    using Common.Domain.Connection;

    using Core.Framework.Extension;
    using Core.Framework.Extension.Threading;
    using Core.Framework.Extension.Threading.Asserts;

    public abstract class RepositoryBase : ReadyStatusProviderBase
    {
        protected readonly ICommunicator Communicator;

        protected RepositoryBase(ICommunicator communicator)
            : base(ThreadKind.Main)
        {
            this.Communicator = communicator;

            ThreadAssert.IsMain();

            this.Communicator.IsReadyChanged += this.OnCommunicatorIsReadyChanged;
        }

        private void OnCommunicatorIsReadyChanged()
        {
            if (this.Communicator.IsReady)
            {
                // IsReady is left unchanged here; the override decides when the repository is
                // ready.
                this.OnAuthenticated();
                return;
            }

            // Cleared before the hook, so OnDisconnected overrides already see the repository as
            // not ready.
            this.IsReady = false;

            this.OnDisconnected();
        }

        protected virtual void OnAuthenticated()
        {
        }

        protected virtual void OnDisconnected()
        {
        }

        public virtual void Dispose()
        {
            ThreadAssert.IsMain();

            this.Communicator.IsReadyChanged -= this.OnCommunicatorIsReadyChanged;
        }
    }
}
