/*
 * Converts a server news message into an economic event, turning its millisecond timestamp into a
 * date and its news type into the domain value.
 */
using Common.Domain.EconomicCalendar;
using Common.Infrastructure.Server.EconomicCalendar;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Time;

namespace Common.Infrastructure.Server.Translators
{
    [Export(InstanceKind.Single, typeof(INewsTranslator))]
    public class NewsTranslator : INewsTranslator
    {
        public IEconomicEventInfo ToDomain(ProtoCIDNews proto)
        {
            var timestamp = UnixTimeFormatHelper.GetDateTimeFromMilliseconds(proto.Timestamp);
            
            // Results missing from the message become null, so a consumer can tell an unpublished
            // figure from a reported zero.
            decimal? actualResult = proto.ShouldSerializeActualResult() ? proto.ActualResult.ToDecimal() : (decimal?)null;
            decimal? consensusResult = proto.ShouldSerializeConsensusResult() ? proto.ConsensusResult.ToDecimal() : (decimal?)null;
            decimal? previousResult = proto.ShouldSerializePreviousResult() ? proto.PreviousResult.ToDecimal() : (decimal?)null;
            // The descriptions follow the same rule: absent text becomes null rather than the
            // proto default.
            string htmlDescription = proto.ShouldSerializeHtmlDescription()? proto.HtmlDescription : null;
            string description = proto.ShouldSerializeDescription()? proto.Description : null;
            var newsType = proto.NewsType.ToNewsType();
            return new EconomicEventInfo(proto.IdNews, proto.Currency, proto.Country, proto.Volatility, timestamp, proto.Name,
                proto.Unit, actualResult, consensusResult, previousResult, htmlDescription, description, newsType, proto.IsAllDay);
        }
    }
}
