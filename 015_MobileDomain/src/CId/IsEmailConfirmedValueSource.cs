/*
 * Provides whether the logged-in user's email is confirmed as a bool value source. Each login
 * event calls Invalidate. CalculateValue reads the current logged-in user and yields false when
 * none is set.
 */
using Core.Container.Attributes;
using Common.Domain.Connection;
using Common.Domain.ValueSources;

namespace Mobile.Domain.CId
{
    [Export(InstanceKind.Single, typeof(IIsEmailConfirmedValueSource))]
    public class IsEmailConfirmedValueSource : ValueSource<bool>, IIsEmailConfirmedValueSource
    {
        private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;

        public IsEmailConfirmedValueSource(ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider)
        {
            _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
            _cIdMainConnectionStatusProvider.LoggedIn += OnUserLoggedIn;
        }

        private void OnUserLoggedIn(CIdLoggedInEventArgs cIdUserProfile)
        {
            Invalidate();
        }

        protected override bool CalculateValue()
        {
            return _cIdMainConnectionStatusProvider.LoggedInUser?.IsEmailConfirmed ?? false;
        }
    }
}
