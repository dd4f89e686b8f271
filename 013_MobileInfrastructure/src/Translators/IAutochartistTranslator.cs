/*
 * Translates a required CID Autochartist protobuf message into a non-null domain Autochartist
 * object.
 */
#region usings

using Core.Connection.Protobuf.CId.Messages;
using JetBrains.Annotations;
using Mobile.Domain.Autochartist;

#endregion

namespace Mobile.Infrastructure.Translators
{
	public interface IAutochartistTranslator
	{
		/// <exception cref="UnknownAutochartistCidEventTypeException">unknown Protobuf type</exception>
		[NotNull]
		IAutochartist ToDomain([NotNull] ProtoCIDAutochartist proto);
	}
}
