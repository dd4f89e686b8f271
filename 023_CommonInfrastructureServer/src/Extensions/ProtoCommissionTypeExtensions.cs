/*
 * Maps the server's protobuf commission enums onto the domain enums, one case for each known
 * value. Values outside the listed cases go to UnknownEnumHelper with a fallback instead of
 * throwing.
 */
using Common.Domain.Symbols;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Extensions
{
    public static class ProtoCommissionTypeExtensions
    {
        public static CommissionType ToCommissionType(this ProtoCommissionType protoCommissionType)
        {
            switch (protoCommissionType)
            {
                case ProtoCommissionType.UsdPerMillionUsdVolume:
                    return CommissionType.UsdPerMillionUsdVolume;
                case ProtoCommissionType.UsdPerOneLot:
                    return CommissionType.UsdPerOneLot;
                case ProtoCommissionType.PercentageOfTradingVolume:
                    return CommissionType.PercentageOfTradingVolume;
                case ProtoCommissionType.QuoteCurrencyPerOneLot:
                    return CommissionType.QuoteCurrencyPerOneLot;
                default:
                    // A commission type added on the server lands here and is passed on with
                    // UsdPerMillionUsdVolume as the fallback; the helper decides what is returned
                    // or logged.
                    return UnknownEnumHelper.HandleUnknownEnumValue(protoCommissionType, CommissionType.UsdPerMillionUsdVolume, nameof(ProtoCommissionTypeExtensions));
            }
        }

        public static MinCommissionType ToMinCommissionType(this ProtoMinCommissionType protoMinCommissionType)
        {
            switch (protoMinCommissionType)
            {
                case ProtoMinCommissionType.Asset:
                    return MinCommissionType.Asset;
                case ProtoMinCommissionType.QuoteAsset:
                    return MinCommissionType.QuoteAsset;
                default:
                    // Unknown minimum commission types fall back to Asset through the same helper.
                    return UnknownEnumHelper.HandleUnknownEnumValue(protoMinCommissionType, MinCommissionType.Asset, nameof(ProtoCommissionTypeExtensions));
            }
        }
    }
}
