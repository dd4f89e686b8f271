/*
 * Declares conversion of a ProtoJMTWRoiByProvider message into the domain ITimeWeightedRoi.
 */
using Core.Connection.Protobuf.JavaMirror.Messages;
using Mobile.Domain.Copy.Roi;

namespace Mobile.Infrastructure.Translators
{
	public interface IStrategyProviderTimeWeightedRoiTranslator
	{
		ITimeWeightedRoi ToDomain(ProtoJMTWRoiByProvider protoRoiByProvider);
	}
}
