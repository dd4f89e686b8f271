/*
 * Builds the available-funds info for copy trading from a server response. Both fee amounts and
 * the adjusted free margin are scaled through the response's own money precision.
 */
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Core.Container.Attributes;
using Mobile.Domain.Copy.Followers;

namespace Mobile.Infrastructure.Translators
{
	[Export( InstanceKind.Single, "Copy", typeof ( ICopyAvailableFundsTranslator ) )]
	public class CopyAvailableFundsTranslator: ICopyAvailableFundsTranslator
	{
		public AvailableFundsInfo ToDomain( ProtoJMAvailableFundsRes protoResponse )
		{
			var freeMargin = GetAvailableFunds( protoResponse );
			// A fee the response does not carry becomes null rather than zero.
			var unrealizeManagementFee = protoResponse.ShouldSerializeUnrealizedManagementFee() ? protoResponse.ToMoneyWithPrecision( protoResponse.UnrealizedManagementFee ) : ( decimal? ) null;
			var unrealizePerformanceFee = protoResponse.ShouldSerializeUnrealizedPerformanceFee() ? protoResponse.ToMoneyWithPrecision( protoResponse.UnrealizedPerformanceFee ) : ( decimal? ) null;

			return new AvailableFundsInfo( freeMargin, unrealizeManagementFee, unrealizePerformanceFee );
		}

		private static decimal GetAvailableFunds( ProtoJMAvailableFundsRes availableFundsRes )
		{
			// The margin is adjusted only when both fees are present. For example, 1000 + 20 − 50
			// gives 970, which is then scaled. Otherwise the raw free margin is used. Integer
			// overflow in the sum throws OverflowException.
			var balance = checked( ( availableFundsRes.ShouldSerializeUnrealizedManagementFee() && availableFundsRes.ShouldSerializeUnrealizedPerformanceFee() )
				? availableFundsRes.FreeMargin + availableFundsRes.UnrealizedManagementFee - availableFundsRes.UnrealizedPerformanceFee
				: availableFundsRes.FreeMargin );

			return availableFundsRes.ToMoneyWithPrecision( balance );
		}
	}
}
