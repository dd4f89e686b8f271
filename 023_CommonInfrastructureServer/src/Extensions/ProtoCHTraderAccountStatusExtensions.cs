/*
 * Maps the protobuf trader account status to the domain AccountStatus.
 */
using Common.Domain.CId.Account;
using Common.Infrastructure.Server.Extensions;
using Core.Connection.Protobuf.CId.Messages;
using Common.Infrastructure.Services;

namespace Common.Infrastructure.Server.Extensions
{
    public static class ProtoCHTraderAccountStatusExtensions
    {
        public static AccountStatus ToAccountStatus(this ProtoCHPellaroTraderAccountStatus protoAccountStatus)
        {
            switch (protoAccountStatus)
            {
                case ProtoCHPellaroTraderAccountStatus.ProtoCHPellaroTraderAccountCreated:
                    return AccountStatus.Created;
                case ProtoCHPellaroTraderAccountStatus.ProtoCHPellaroTraderAccountActive:
                    return AccountStatus.Active;
                // An archived account is reported to the domain as Inactive, while created and
                // active keep their names.
                case ProtoCHPellaroTraderAccountStatus.ProtoCHPellaroTraderAccountArchived:
                    return AccountStatus.Inactive;
                default:
                    // Any other status goes to UnknownEnumHelper, with Created as the fallback and
                    // this class's name.
                    return UnknownEnumHelper.HandleUnknownEnumValue(protoAccountStatus, AccountStatus.Created, nameof(ProtoCHTraderAccountStatusExtensions));
            }
        }
    }
}
