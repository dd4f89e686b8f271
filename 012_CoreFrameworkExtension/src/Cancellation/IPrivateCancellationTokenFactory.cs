/*
 * Creates owner-side cancellation tokens.
 */
namespace Core.Framework.Extension.Cancellation
{
	public interface IPrivateCancellationTokenFactory
	{
		IPrivateCancellationToken Create();
	}
}
