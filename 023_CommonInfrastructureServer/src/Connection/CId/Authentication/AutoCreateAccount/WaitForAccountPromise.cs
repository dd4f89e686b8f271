/*
 * Waits for cloud credentials to appear and completes with the first one. The constructor
 * subscribes to the collection's Changed event and then checks once immediately, so credentials
 * that are already present complete the promise at once. The handler is removed after completion
 * or on cancellation.
 */
using System.Linq;
using Common.Domain.Account;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Domain.Repositories.Account;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.AutoCreateAccount
{
    [Export(InstanceKind.PerDependency, typeof(IWaitForAccountPromise))]
    public class WaitForAccountPromise : Promise<AuthenticationActionResult>, 
        IWaitForAccountPromise
    {
        private readonly ICloudCredentialsRepository _cloudCredentialsRepository;

        public WaitForAccountPromise(ICloudCredentialsRepository cloudCredentialsRepository,
            System.Threading.CancellationToken cancellationToken) : base(cancellationToken)
        {
            ThreadAssert.IsMain();

            _cloudCredentialsRepository = cloudCredentialsRepository;
            _cloudCredentialsRepository.Credentials.Changed += OnCredentialsChanged;
            OnCredentialsChanged();
        }

        private void OnCredentialsChanged()
        {
            // An empty collection keeps the promise waiting; later Changed events run this check
            // again.
            if (!_cloudCredentialsRepository.Credentials.Any())
            {
                return;
            }
            
            // When several credentials exist, only the first is used and the rest are ignored.
            RaiseCompleted(new AuthenticationActionResult(_cloudCredentialsRepository.Credentials.First()));
            _cloudCredentialsRepository.Credentials.Changed -= OnCredentialsChanged;
        }

        protected override void OnCancelled()
        {
            _cloudCredentialsRepository.Credentials.Changed -= OnCredentialsChanged;
            
            base.OnCancelled();
        }
    }
}
