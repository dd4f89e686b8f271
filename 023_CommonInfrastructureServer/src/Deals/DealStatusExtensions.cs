/*
 * Maps the wire deal status enum onto the domain DealStatus, one case for each known value.
 */
using Common.Domain.Deals;
using Common.Infrastructure.Services;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Deals
{
	public static class DealStatusExtensions
	{
		public static DealStatus ToDealStatus(this ProtoDealStatus dealStatus)
		{
			switch (dealStatus)
			{
				case ProtoDealStatus.New:
					return DealStatus.New;
				case ProtoDealStatus.Open:
					return DealStatus.Open;
				case ProtoDealStatus.Filled:
					return DealStatus.Filled;
				case ProtoDealStatus.Closed:
					return DealStatus.Closed;
				case ProtoDealStatus.Triggered:
					return DealStatus.Triggered;
				case ProtoDealStatus.Missed:
					return DealStatus.Missed;
				case ProtoDealStatus.NonExecuted:
					return DealStatus.NonExecuted;
				// Any value not listed above goes to UnknownEnumHelper with Triggered as the
				// fallback and this class's name as context. Whatever the helper returns becomes
				// the result.
				default:
					return UnknownEnumHelper.HandleUnknownEnumValue(dealStatus, DealStatus.Triggered,
						nameof(DealStatusExtensions));
			}
		}
	}
}
