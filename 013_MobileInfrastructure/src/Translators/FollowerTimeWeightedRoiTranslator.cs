/*
 * Maps a trader's time-weighted ROI message to a domain value. It pairs the millisecond timestamp
 * with the ROI converted from the server's percent format.
 */
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Time;
using Mobile.Domain.Copy.Roi;

namespace Mobile.Infrastructure.Translators
{
	[Export( InstanceKind.Single, "Copy", typeof ( IFollowerTimeWeightedRoiTranslator ) )]
	public class FollowerTimeWeightedRoiTranslator: IFollowerTimeWeightedRoiTranslator
	{
		public ITimeWeightedRoi ToDomain( ProtoJMTWRoiByTrader protoJmtwRoiByTrader )
		{
			return new TimeWeightedRoi(
				protoJmtwRoiByTrader.Timestamp.GetDateTimeFromMilliseconds(),
				protoJmtwRoiByTrader.TraderTimeWeightedRoi.ToPercentFromServerPercent()
			);
		}
	}
}
