using System;
using System.Diagnostics;
using Core.Framework.Extension.Application.Instrumentation.Performance;

namespace Mobile.Droid.miriNex.Infrastructure.Instrumentation
{
	/// <summary>
	/// Memory figures of the app's process: its resident memory, the managed heap, and the memory
	/// the runtime sees on the device.
	/// </summary>
	public class DroidMemoryStatusService : IMemoryStatusService
	{
		private const long BytesInMegabyte = 1024 * 1024;

		public long GetTotalUsedMemoryInMegabytes()
		{
			using (var process = Process.GetCurrentProcess())
				return process.WorkingSet64 / BytesInMegabyte;
		}

		public long GetManagedUsedMemoryInMegabytes()
		{
			return GC.GetTotalMemory(false) / BytesInMegabyte;
		}

		public long GetTotalDeviceMemoryInMegabytes()
		{
			return GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / BytesInMegabyte;
		}
	}
}
