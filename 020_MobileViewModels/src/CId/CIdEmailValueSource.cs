/*
 * Supplies the logged-in CId user's email as a value computed on the main thread, or null when no
 * user is logged in. Each profile update marks the value stale so it is recomputed. The exported
 * singleton factory builds a new source per call, and every source reads the same status provider.
 * Each source must be disposed to unsubscribe.
 */
using Common.Domain.Connection;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;

namespace Mobile.ViewModels.CId
{
    public class CIdEmailValueSource : ValueSourcePerDependency<string>, ICIdEmailValueSource
    {
        private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;

        public CIdEmailValueSource(ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider) : base(ThreadKind.Main)
        {
            _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
            _cIdMainConnectionStatusProvider.ProfileUpdated += OnCIdProfileUpdated;
        }

        private void OnCIdProfileUpdated()
        {
            // A profile edit can change the email, so the value is invalidated.
            Invalidate();
        }

        protected override string CalculateValue() => _cIdMainConnectionStatusProvider.LoggedInUser?.Email;

        public override void Dispose()
        {
            // Unsubscribing stops the shared provider from holding on to this source.
            _cIdMainConnectionStatusProvider.ProfileUpdated -= OnCIdProfileUpdated;
            base.Dispose();
        }
    }

    [Export(InstanceKind.Single, typeof(ICIdEmailValueSourceFactory))]
    public class CIdEmailValueSourceFactory : ICIdEmailValueSourceFactory
    {
        private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;

        public CIdEmailValueSourceFactory(ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider)
        {
            _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
        }

        public IValueSourcePerDependency<string> Create()
        {
            return new CIdEmailValueSource(_cIdMainConnectionStatusProvider);
        }
    }
}
