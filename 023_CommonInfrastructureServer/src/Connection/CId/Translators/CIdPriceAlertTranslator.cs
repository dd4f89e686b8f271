using System;
using Common.Infrastructure.Server.Connection.CId.Factories;
using Common.Infrastructure.Server.Extensions;
using Common.Infrastructure.Server.Translators;
using Common.Infrastructure.Symbols;
using Common.Domain.CId.EmailAlerts;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Time;

namespace Common.Infrastructure.Server.Connection.CId.Translators
{
    [Export(InstanceKind.Single, typeof(ICIdPriceAlertTranslator))]
    public class CIdPriceAlertTranslator : ICIdPriceAlertTranslator
    {
        /// <summary>
        /// Builds every outgoing price alert message; held for the life of this single instance.
        /// </summary>
        private readonly IProtoCHPriceAlertFactory _protoCHPriceAlertFactory;

        public CIdPriceAlertTranslator(IProtoCHPriceAlertFactory protoCHPriceAlertFactory)
        {
            _protoCHPriceAlertFactory = protoCHPriceAlertFactory;
        }

        /// <summary>
        /// pellaroTraderAccountId comes from the caller's context and becomes the last constructor
        /// argument.
        /// </summary>
        public CIdPriceAlert ToDomain(ProtoCHPriceAlert proto, long pellaroTraderAccountId)
        {
            return new CIdPriceAlert(
                UnixTimeFormatHelper.GetDateTimeFromMilliseconds(proto.UtcLastUpdateTimestamp),
                proto.Id,
                proto.AlertMessage,
                proto.Condition.ToDomainConditionType(),
                proto.SymbolName,
                Convert.ToDecimal(proto.Price),
                proto.QuoteType.ToDomainFromCIdQuoteType(),
                proto.ShowAlert,
				pellaroTraderAccountId);
        }

        /// <summary>
        /// Neither the timestamp nor the trader account id is passed to the factory, only id,
        /// symbol, quote type, condition, price, message and the show flag.
        /// </summary>
        public ProtoCHPriceAlert ToProto(CIdPriceAlert domain)
        {
            return _protoCHPriceAlertFactory.Create(
                domain.Id,
                domain.SymbolName,
                domain.QuoteType,
                domain.ConditionType,
                domain.Price,
                domain.AlertMessage,
                domain.ShowAlert);
        }
    }
}
