using System;
using Common.Domain.Traders;
using Common.Infrastructure.Services;
using Core.Connection.Protobuf.CId.Messages;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Connection.CreateAccount.Factories
{
    public static class ProtoAccessRightsExtensions
    {
        public static TraderAccessRights ToDomainAccessRights(this ProtoAccessRights proto)
        {
            switch (proto)
            {
                case ProtoAccessRights.CLOSING:
                    return TraderAccessRights.Closing;
                case ProtoAccessRights.FULL_ACCESS:
                    return TraderAccessRights.FullAccess;
                case ProtoAccessRights.READ_ONLY:
                    return TraderAccessRights.ReadOnly;
                case ProtoAccessRights.CLOSE_ONLY:
                    return TraderAccessRights.CloseOnly;
            }

            // A proto value outside the four cases goes to UnknownEnumHelper, with CloseOnly as
            // the fallback value and this class name as the source.
            return UnknownEnumHelper.HandleUnknownEnumValue(proto, TraderAccessRights.CloseOnly,
                                                            nameof(ProtoAccessRightsExtensions));
        }

        public static ProtoCHTraderAccountAccessRights ToProtoCHAccessRights(this TraderAccessRights domain)
        {
            switch (domain)
            {
                case TraderAccessRights.Closing:
                    return ProtoCHTraderAccountAccessRights.Closing;
                case TraderAccessRights.FullAccess:
                    return ProtoCHTraderAccountAccessRights.FullAccess;
                case TraderAccessRights.ReadOnly:
                    return ProtoCHTraderAccountAccessRights.ReadOnly;
                case TraderAccessRights.CloseOnly:
                    return ProtoCHTraderAccountAccessRights.CloseOnly;
            }

            // This direction has no fallback: an unmapped domain value throws, which stops the
            // live request from being built before anything is sent.
            throw new ArgumentOutOfRangeException(nameof(domain));
        }
    }
}
