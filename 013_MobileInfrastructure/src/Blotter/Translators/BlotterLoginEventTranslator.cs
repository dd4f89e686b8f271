/*
 * Builds a domain PellaroLoginItem from a login blotter item and its user-login payload, with no
 * lookups or awaits.
 */
using Core.Container.Attributes;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Time;
using Mobile.Domain.Blotter.Events;
using Mobile.Protobuf.Blotter;

namespace Mobile.Infrastructure.Blotter.Translators
{
	/// <summary>
	/// Maps login events to PellaroLoginItem. Payload fields are passed through unchanged.
	/// </summary>
	public class BlotterLoginEventTranslator : BlotterPayloadTranslatorBase<ProtoBlotterUserLoginItem>
	{

		public override ProtoBlotterItemType ProtoItemType { get; } = ProtoBlotterItemType.PellaroLogin;

		/// <summary>
		/// This single domain type lets ToProtoTypes map PellaroLoginItem back to the PellaroLogin
		/// proto type.
		/// </summary>
		public override BlotterItemType[] DomainItemTypes { get; } = new[] { PellaroLoginItem.BlotterItemType };

		protected override Task<IBlotterItem> TranslateAsync(ProtoBlotterItem protoBlotterItem, ProtoBlotterUserLoginItem payload, IPublicCancellationToken cancellationToken)
		{
			// Task.FromResult completes at once because nothing is awaited; the timestamp is
			// converted from milliseconds and the item type is stored as its enum name.
			return Task.FromResult((IBlotterItem)new PellaroLoginItem(
				protoBlotterItem.ItemId,
				protoBlotterItem.UtcItemTimestamp.GetDateTimeFromMilliseconds(),
				protoBlotterItem.ItemType.ToString(),
				payload.AppName,
				payload.DeviceName,
				payload.City,
				payload.ClientIp,
				payload.Latitude,
				payload.Longitude));
		}
	}
}
