/*
 * Contract for a single attempt to open the platform store.
 */
namespace Mobile.Domain.Application
{
	public interface IPlatformStoreService
	{
		void TryGoToStore();
	}
}
