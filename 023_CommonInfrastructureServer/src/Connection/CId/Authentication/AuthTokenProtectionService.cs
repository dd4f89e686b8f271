/*
 * Converts auth tokens to and from Base64 text of their UTF-8 bytes, so Unprotect reverses
 * Protect, and both return null for null input.
 */
using System;
using System.Text;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Connection.CId.Authentication
{
    [Export(InstanceKind.Single, typeof(IAuthTokenProtectionService))]
    public class AuthTokenProtectionService : IAuthTokenProtectionService
    {
        public string Protect(string authToken)
        {
            if (authToken == null)
            {
                return null;
            }

            return Convert.ToBase64String(Encoding.UTF8.GetBytes(authToken));
        }

        public string Unprotect(string protectedAuthToken)
        {
            if (protectedAuthToken == null)
            {
                return null;
            }

            var encodedDataAsBytes = Convert.FromBase64String(protectedAuthToken);
            // Trim removes NUL characters at either end of the decoded text, and FromBase64String
            // throws FormatException when the input is not valid Base64.
            return Encoding.UTF8.GetString(encodedDataAsBytes).Trim('\0');
        }
    }
}
