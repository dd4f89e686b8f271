/*
 * Holds the fallback date of birth and email shared by the KYC default providers, while subclasses
 * add the remaining interface members.
 */
using System;
using Common.Domain.Connection;

namespace Common.Infrastructure.Server.Connection.CId.ProfileManagement.Translation.DefaultValues
{
    public class DefaultKycProfileValuesProviderBase
    {
        private readonly ICIdMainConnectionStatusProvider _cIdConnectionManager;

        public DefaultKycProfileValuesProviderBase(ICIdMainConnectionStatusProvider cIdConnectionManager)
        {
            _cIdConnectionManager = cIdConnectionManager;
        }
        
        public DateTime? DateOfBirth
        {
            get
            {
                // This is recomputed on each read from local now, minus 18 years and then one more
                // day, so the result always lies just past the 18-year mark.
                var defaultDatetime = DateTime.Now;
                defaultDatetime = defaultDatetime.AddYears(-18);
                return defaultDatetime.AddDays(-1);
            }
        }
        /// <summary>
        /// Null when there is no logged-in user.
        /// </summary>
        public string DefaultEmail => _cIdConnectionManager.LoggedInUser?.Email;
    }
}
