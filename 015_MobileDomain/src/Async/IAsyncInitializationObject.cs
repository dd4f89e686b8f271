/*
 * Objects initialized by an explicit cancellable call, with a flag that reports completion.
 */
using System.Threading.Tasks;

using Core.Framework.Extension.Cancellation;

namespace Mobile.Domain.Async
{
	public interface IAsyncInitializationObject
	{
		bool IsInitialized { get; }
		
		Task Initialize(IPublicCancellationToken cancellationToken);
	}
}
