using System;
using Common.Domain.Account;

namespace Common.Domain.Account.PhoneTrading
{
    public interface IPhoneTradingCredentialsProvider
    {
        /// <summary>
        /// Phone trading credentials used for current application session.
        /// Most commonly, when getting phone trading credentials from backend is successful,
        /// does is simple alias for <see cref="TraderCredentials"/>,
        /// but when this action fails, can have these credentials filled from local settings,
        /// to allow user get phone trading credentials without network at least once
        /// </summary>
        TraderCredentials TemporaryUser { get; }

        /// <summary>
        /// Raised whenever TemporaryUser changes, whether the value came from the backend or from
        /// local settings.
        /// </summary>
        event Action Changed;
    }
}
