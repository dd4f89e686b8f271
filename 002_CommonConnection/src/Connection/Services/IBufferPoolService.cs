/*
 * Provides a rent call that returns a disposable buffer for a requested length.
 */
namespace Common.Connection.Connection.Services
{
	public interface IBufferPoolService
	{
		IBuffer Rent(int length);
	}
}
