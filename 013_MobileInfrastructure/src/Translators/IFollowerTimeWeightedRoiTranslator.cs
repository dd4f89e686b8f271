/*
 * Declares conversion of a ProtoJMTWRoiByTrader message into the domain ITimeWeightedRoi.
 */
using Core.Connection.Protobuf.JavaMirror.Messages;
using Mobile.Domain.Copy.Roi;

namespace Mobile.Infrastructure.Translators
{
	public interface IFollowerTimeWeightedRoiTranslator
	{
		ITimeWeightedRoi ToDomain(ProtoJMTWRoiByTrader protoJmtwRoiByTrader);
	}
}
