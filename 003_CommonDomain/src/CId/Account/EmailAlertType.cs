/*
 * Alert kinds, with explicit values up to the threshold members; MarginCall stays for
 * compatibility but is marked obsolete.
 */
using System;

namespace Common.Domain.CId.Account
{
    public enum EmailAlertType
    {
        Unknown = 0,
        TakeProfitHit = 1,
        StopLossHit = 2,
        PendingOrderFilled = 3,
        DepositWithdraw = 4,
        StopOutLevel = 5,
        [Obsolete("Use MarginLevelThreshold1/2/3")]
        MarginCall = 6,
        PriceAlert = 7,

        MarginLevelThreshold1 = 61,
        MarginLevelThreshold2 = 62,
        MarginLevelThreshold3 = 63,
        /// <summary>
        /// Implicit values continue from 63, so EmailVerifySignup is 64 and
        /// EmailPAMMManagerAccountClosed is 73; inserting a member here renumbers every member
        /// after it.
        /// </summary>
        EmailVerifySignup,
        EmailVerifyNewEmail,
        EmailVerifyChangePassword,
        EmailInformPasswordChaged,
        EmailInformChangedEmail,
        EmailInformPasswordReset,
        EmailVerifyNewDevice,
        EmailPAMMSubscriptionClosed,
        EmailPAMMManagerCloseNewInvestments,
        EmailPAMMManagerAccountClosed
    }
}
