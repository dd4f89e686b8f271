/*
 * Builds an ICIdTraderAccount from a trader account protobuf message, copying most fields
 * directly. Type, status and access rights go through extension mappers, and the millisecond
 * registration timestamp becomes a DateTime. Fields the message may leave out are checked with
 * their ShouldSerialize methods before use.
 */
using Common.Infrastructure.Connection.Translators;
using Common.Infrastructure.Server.Extensions;
using Common.Domain.CId.Account;
using Core.Connection.Protobuf.CId.Messages;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Container.Attributes;
using Core.Framework.Extension.Time;

namespace Common.Infrastructure.Server.Connection.CId.Translators
{
    [Export(InstanceKind.Single, typeof(ICIdTraderAccountTranslator))]
    public class CIdTraderAccountTranslator : ICIdTraderAccountTranslator
    {
        /// <summary>
        /// Balance goes through ToMoneyWithPrecisionIfSpecified together with
        /// ShouldSerializeBalance. SubaccountOf and TraderId become null when ShouldSerialize
        /// returns false rather than taking their default value. The group-following argument is
        /// the negation of IsFollowingDisabledInGroup, so a disabled flag of false gives true.
        /// </summary>
        public ICIdTraderAccount ToDomain(ProtoCHPellaroTraderAccount protoObject)
        {
            return new CIdTraderAccount(
                protoObject.PellaroTraderAccountId,
                protoObject.TraderLogin,
                protoObject.AccountName,
                protoObject.PlantId,
                protoObject.Environment,
                protoObject.ToMoneyWithPrecisionIfSpecified(protoObject.Balance, protoObject.ShouldSerializeBalance()),
                protoObject.Online,
                protoObject.BrokerName,
                protoObject.BrokerTitle,
                protoObject.DepositCurrency,
                protoObject.DepositCurrencyDigits,
                protoObject.Leverage,
                protoObject.Live,
                UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoObject.TraderRegistrationTimestamp),
                protoObject.TraderAccountType.ToAccountType(),
                protoObject.AccountStatus.ToAccountStatus(),
                protoObject.AccountAccessRights.ToAccountAccessRights(),
                protoObject.SwapFree,
                protoObject.LimitedRisk,
                protoObject.ShouldSerializeSubaccountOf() ? protoObject.SubaccountOf : default(long?),
                protoObject.ShouldSerializeTraderId() ? protoObject.TraderId : default(long?),
                protoObject.GroupEnabled,
                !protoObject.IsFollowingDisabledInGroup,
                protoObject.IsHidden);
        }
    }
}
