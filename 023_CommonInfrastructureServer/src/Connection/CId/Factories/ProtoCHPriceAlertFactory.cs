/*
 * Builds ProtoCHPriceAlert messages from domain alert settings; the second overload reuses the
 * first and only adds the alert Id.
 */
using System;
using Common.Domain.CId.EmailAlerts.PriceAlerts;
using Common.Domain.Symbols;
using Common.Infrastructure.Server.Extensions;
using Common.Infrastructure.Symbols;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Time;

namespace Common.Infrastructure.Server.Connection.CId.Factories
{
    [Export(InstanceKind.Single, typeof(IProtoCHPriceAlertFactory))]
    public class ProtoCHPriceAlertFactory : IProtoCHPriceAlertFactory
    {
        public ProtoCHPriceAlert Create(
            string symbolName,
            QuoteType quoteType,
            ConditionType conditionType,
            decimal price,
            string alertMessage,
            bool showAlert)
        {
            // Price is cast from decimal to double, so a value such as 1.1m becomes the nearest
            // double. The timestamp is the millisecond value from UnixTimeFormatHelper for
            // DateTime.Now, taken at the moment of the call.
            return new ProtoCHPriceAlert
            {
                AlertMessage = alertMessage,
                SymbolName = symbolName,
                Condition = conditionType.ToProtoConditionType(),
                Price = (double)price,
                QuoteType = quoteType.ToCIdProtoQuoteType(),
                ShowAlert = showAlert,
                UtcLastUpdateTimestamp = UnixTimeFormatHelper.GetTotalMillisecondsFrom1970(DateTime.Now)
            };
        }

        /// <summary>
        /// The first overload leaves Id at its default; this one sets it after construction, so
        /// every other field matches what the first overload builds.
        /// </summary>
        public ProtoCHPriceAlert Create(long alertId, 
            string symbolName, 
            QuoteType quoteType, 
            ConditionType conditionType, 
            decimal price, 
            string alertMessage, 
            bool showAlert)
        {
            var result = Create(
                symbolName, 
                quoteType, 
                conditionType,
                price,
                alertMessage,
                showAlert);

            result.Id = alertId;
            return result;
        }
    }
}
