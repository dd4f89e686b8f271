/*
 * Maps a provider's time-weighted ROI message to a domain value. It pairs the millisecond
 * timestamp with the ROI converted from the server's percent format.
 */
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Time;
using Mobile.Domain.Copy.Roi;

namespace Mobile.Infrastructure.Translators
{
	[Export( InstanceKind.Single, "Copy", typeof ( IStrategyProviderTimeWeightedRoiTranslator ) )]
	public class StrategyProviderTimeWeightedRoiTranslator: IStrategyProviderTimeWeightedRoiTranslator
	{
		public ITimeWeightedRoi ToDomain( ProtoJMTWRoiByProvider protoRoiByProvider )
		{
			return new TimeWeightedRoi(
				protoRoiByProvider.Timestamp.GetDateTimeFromMilliseconds(),
				protoRoiByProvider.ProviderTimeWeightedRoi.ToPercentFromServerPercent()
			);
		}
	}
}
