/*
 * Translates a required trader statistics message from the Java mirror protocol into a non-null
 * per-symbol day statistic.
 */
using Common.Infrastructure.Server.Statistic;
using Core.Connection.Protobuf.JavaMirror.Messages;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Repositories.Copy
{
    public interface ICopyStatisticTranslator
    {
		/// <exception cref="dorlaTor.API.NonTerminalServerErrorException" />
        [NotNull]
        ISymbolDayStatistic Translate([NotNull] [ItemNotNull] ProtoJMTraderStatistics protoJMTraderStatistics);
    }
}
