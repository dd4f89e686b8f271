/*
 * Declares conversion of a ProtoJMAvailableFundsRes response into the domain AvailableFundsInfo.
 */
using Core.Connection.Protobuf.JavaMirror.Messages;
using Mobile.Domain.Copy.Followers;

namespace Mobile.Infrastructure.Translators
{
	public interface ICopyAvailableFundsTranslator
	{
		AvailableFundsInfo ToDomain(ProtoJMAvailableFundsRes protoResponse);
	}
}
