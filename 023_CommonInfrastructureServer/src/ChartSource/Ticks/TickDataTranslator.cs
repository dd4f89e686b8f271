/*
 * Converts a server-format tick to a domain tick: the millisecond timestamp becomes a DateTime and
 * the raw server quote becomes a decimal. It can translate any input and needs no dependencies. So
 * CanTranslate always returns true, RequestDependencies does nothing, no missing dependency is
 * ever listed, and this class never raises CanTranslateChanged.
 */
using Common.Domain;
using Common.Domain.TickData;
using Common.Infrastructure.Server.Translators;
using Core.Connection.Protobuf.Server.Common;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Container.Attributes;
using Core.Framework.Extension.Time;

namespace Common.Infrastructure.Server.ChartSource.Ticks
{
	[Export(InstanceKind.Single, typeof(IProtoDomainOneWayTranslator<ITickDataInServerFormat, ITickData>))]
	public class TickDataTranslator : IProtoDomainOneWayTranslator<ITickDataInServerFormat, ITickData>
	{
		public ITickData ToDomain(ITickDataInServerFormat protoObject)
		{
			return new Domain.TickData.TickData {DateTime = protoObject.Timestamp.GetDateTimeFromMilliseconds(), Tick = protoObject.Tick.ToDecimalFromServerQuote()};
		}

		public bool CanTranslate(ITickDataInServerFormat protoObject)
		{
			return true;
		}

		public event System.Action CanTranslateChanged;

		public void RequestDependencies()
		{
		}

		public System.Collections.Generic.IEnumerable<string> GetMissingDependenciesForLog(ITickDataInServerFormat protoObject)
		{
			yield break;
		}
	}
}
