/*
 * Reports total used, managed used and total device memory in megabytes.
 */
namespace Core.Framework.Extension.Application.Instrumentation.Performance
{
	public interface IMemoryStatusService
	{
		long GetTotalUsedMemoryInMegabytes();

		long GetManagedUsedMemoryInMegabytes();

		long GetTotalDeviceMemoryInMegabytes();
	}
}
