/*
 * Builds protobuf price alerts from a symbol, quote type, condition, price, message and show flag.
 * ConditionType is aliased to the domain enum rather than a protobuf one.
 */
using Common.Domain.CId.EmailAlerts.PriceAlerts;
using Common.Domain.Symbols;
using Core.Connection.Protobuf.CId.Messages;
using ConditionType = Common.Domain.CId.EmailAlerts.PriceAlerts.ConditionType;

namespace Common.Infrastructure.Server.Connection.CId.Factories;

public interface IProtoCHPriceAlertFactory
{
    ProtoCHPriceAlert Create(
        string symbolName,
        QuoteType quoteType,
        ConditionType conditionType,
        decimal price,
        string alertMessage,
        bool showAlert);

    /// <summary>
    /// Takes the same fields plus the id of an existing alert.
    /// </summary>
    ProtoCHPriceAlert Create(
        long alertId,
        string symbolName,
        QuoteType quoteType,
        ConditionType conditionType,
        decimal price,
        string alertMessage,
        bool showAlert);
}
