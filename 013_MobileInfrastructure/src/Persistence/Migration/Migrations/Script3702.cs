/*
 * Copies login data from LoginHubMemento into a new CIdLoginMemento storage holding the token,
 * IsAutoLoginNeeded and AuthenticationMethod. It does so only when the old token has characters
 * and CIdLoginMemento does not already hold a token. The old storage is left in place.
 */
using Common.Infrastructure.Persistence;
using Core.Framework.Extension.Extensions;
using Core.Mapper;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
    public static class Script3702
    {
        private const string AuthToken = "AuthToken";
        private const string AuthenticationMethod = "AuthenticationMethod";
        private const string IsAutoLoginNeeded = "IsAutoLoginNeeded";
        private const string CIdLoginMemento = "CIdLoginMemento";

        public static void MigrateHubLoginMementoToCidLoginMemento(IStorageCollection storageCollection)
        {
            if (!storageCollection.TryGetStorage("LoginHubMemento", out var oldLoginHubStorage))
            {
                return;
            }

            // A CIdLoginMemento that exists but has no token does not stop the copy and is
            // replaced entirely below.
            if (storageCollection.TryGetStorage(CIdLoginMemento, out var cidLoginMemento) &&
                (cidLoginMemento[AuthToken] as string).HasChars())
            {
                return;
            }

            var oldLoginHubToken = oldLoginHubStorage[AuthToken] as string;

            // With an empty or null old token nothing is written, so a missing CIdLoginMemento
            // stays missing.
            if (oldLoginHubToken.HasChars())
            {
                // The two flags are copied as read from the old storage, without checks.
                var newLoginMemento = new DynamicVariantType
                                      {
                                          {AuthToken, oldLoginHubToken},
                                          {IsAutoLoginNeeded, oldLoginHubStorage[IsAutoLoginNeeded]},
                                          {AuthenticationMethod, oldLoginHubStorage[AuthenticationMethod]}
                                      };

                storageCollection[CIdLoginMemento] = newLoginMemento;
            }
        }
    }
}
