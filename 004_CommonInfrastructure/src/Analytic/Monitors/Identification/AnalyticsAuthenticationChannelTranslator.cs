/*
 * Translates authentication enums into the lowercase channel strings that analytics events carry.
 * Each method is a plain switch and keeps no state. The identification monitor passes
 * FromLoginMethod's result as the channel on the log-in and pellaro-created events.
 */
using System;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Core.Container.Attributes;
using InstanceKind = Core.Container.Attributes.InstanceKind;

namespace Common.Infrastructure.Analytic.Monitors.Identification
{
    [Export(InstanceKind.Single, typeof(IAnalyticsAuthenticationChannelTranslator))]
    public class AnalyticsAuthenticationChannelTranslator : IAnalyticsAuthenticationChannelTranslator
    {
        /// <summary>
        /// Both Email and Token are login methods, but they map to different channel names
        /// ("email" and "token"). Any unlisted value throws instead of returning a default.
        /// </summary>
        public string FromLoginMethod(CIdLoginMethod loginMethod)
        {
            switch (loginMethod)
            {
                case CIdLoginMethod.Email:
                    return "email";
                case CIdLoginMethod.Token:
                    return "token";
                case CIdLoginMethod.Facebook:
                    return "facebook";
                case CIdLoginMethod.Google:
                    return "google";
                case CIdLoginMethod.Apple:
                    return "apple";
                default:
                    // In OnLoggedIn this call follows the authorized event and Identify. If it
                    // throws there, the pellaro-created and logged-in events are not tracked.
                    throw new ArgumentOutOfRangeException(nameof(loginMethod), loginMethod, null);
            }
        }

        /// <summary>
        /// Regular and Email both report "email", so analytics cannot tell them apart. This enum
        /// has no Token case, so "token" only ever comes from FromLoginMethod.
        /// </summary>
        public string FromAuthMethod(CIdAuthMethod authMethod)
        {
            switch (authMethod)
            {
                case CIdAuthMethod.Regular:
                    return "email";
                case CIdAuthMethod.Facebook:
                    return "facebook";
                case CIdAuthMethod.Google:
                    return "google";
                case CIdAuthMethod.Apple:
                    return "apple";
                default:
                    // An unmapped auth method throws instead of falling back to a default channel.
                    throw new ArgumentOutOfRangeException(nameof(authMethod), authMethod, null);
            }
        }
    }
}
