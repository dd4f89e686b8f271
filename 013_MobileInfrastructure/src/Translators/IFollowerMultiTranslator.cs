using Common.Domain.Application.Ready;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Mobile.Domain.Copy.Followers;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;

namespace Mobile.Infrastructure.Translators
{
	/// <summary>
	/// Translates followers together with their strategy providers; null when a provider cannot be found.
	/// </summary>
	public interface IFollowerMultiTranslator : IReadyStatusProvider
	{
		Task<IEnumerable<IFollower>> ToDomainAsync(IEnumerable<ProtoJMFollower> protoFollowers, CancellationToken cancellationToken);
	}
}
