using Common.Domain.CId.Account;
using Common.Infrastructure.Server.Extensions;
using Core.Connection.Protobuf.CId.Messages;
using Common.Infrastructure.Services;

namespace Common.Infrastructure.Server.Extensions
{
    public static class ProtoCHTraderAccountStatusExtensions
    {
        /// <summary>
        /// Unknown statuses are passed to UnknownEnumHelper with AccountCreated as the fallback.
        /// </summary>
        public static AccountStatus ToAccountStatus(this ProtoCHPellaroTraderAccountStatus protoAccountStatus)
        {
            switch (protoAccountStatus)
            {
                case ProtoCHPellaroTraderAccountStatus.ProtoCHPellaroTraderAccountCreated:
                    return AccountStatus.AccountCreated;
                case ProtoCHPellaroTraderAccountStatus.ProtoCHPellaroTraderAccountActive:
                    return AccountStatus.AccountActive;
                case ProtoCHPellaroTraderAccountStatus.ProtoCHPellaroTraderAccountArchived:
                    return AccountStatus.AccountArchived;
                default:
                    return UnknownEnumHelper.HandleUnknownEnumValue(protoAccountStatus, AccountStatus.AccountCreated, nameof(ProtoCHTraderAccountStatusExtensions));
            }
        }
    }
}
