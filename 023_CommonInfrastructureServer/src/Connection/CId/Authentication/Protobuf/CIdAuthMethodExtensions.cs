using System;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.Protobuf
{
    internal static class CIdAuthMethodExtensions
    {
        /// <summary>
        /// The login method a pushed auth event stands for: a regular (e-mail and password)
        /// sign-in or one of the social providers. An unmapped method throws.
        /// </summary>
        public static CIdLoginMethod ToLoginMethod(this CIdAuthMethod authMethod)
        {
            switch (authMethod)
            {
                case CIdAuthMethod.Regular:
                    return CIdLoginMethod.Email;
                case CIdAuthMethod.Facebook:
                    return CIdLoginMethod.Facebook;
                case CIdAuthMethod.Google:
                    return CIdLoginMethod.Google;
                case CIdAuthMethod.Apple:
                    return CIdLoginMethod.Apple;
                default:
                    throw new ArgumentOutOfRangeException(nameof(authMethod), authMethod, null);
            }
        }
    }
}
