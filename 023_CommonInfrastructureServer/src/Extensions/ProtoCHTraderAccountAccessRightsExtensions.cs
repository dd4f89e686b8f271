/*
 * Translates protobuf trader account access rights into the domain AccountAccessRights, which uses
 * the same four names as the protobuf side.
 */
using Common.Domain.CId.Account;
using Common.Infrastructure.Server.Extensions;
using Core.Connection.Protobuf.CId.Messages;
using Common.Infrastructure.Services;

namespace Common.Infrastructure.Server.Extensions
{
    public static class ProtoCHTraderAccountAccessRightsExtensions
    {
        public static AccountAccessRights ToAccountAccessRights(this ProtoCHTraderAccountAccessRights protoCHTraderAccountAccessRights)
        {
            switch (protoCHTraderAccountAccessRights)
            {
                // Each listed value maps to the domain member with the same name.
                case ProtoCHTraderAccountAccessRights.NoTrading:
                    return AccountAccessRights.NoTrading;
                case ProtoCHTraderAccountAccessRights.FullAccess:
                    return AccountAccessRights.FullAccess;
                case ProtoCHTraderAccountAccessRights.CloseOnly:
                    return AccountAccessRights.CloseOnly;
                case ProtoCHTraderAccountAccessRights.NoLogin:
                    return AccountAccessRights.NoLogin;
                default:
                    // Any other value goes to UnknownEnumHelper, with NoLogin as the fallback and
                    // this class's name.
                    return UnknownEnumHelper.HandleUnknownEnumValue(protoCHTraderAccountAccessRights, AccountAccessRights.NoLogin, nameof(ProtoCHTraderAccountAccessRightsExtensions));
            }
        }
    }
}
