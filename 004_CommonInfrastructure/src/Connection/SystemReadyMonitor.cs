using System.Linq;
using Common.Domain.Application.Ready;
using Core.Container.Attributes;

namespace Common.Infrastructure.Connection
{
	/// <summary>
	/// Ready while every provider the application lists through IReadyMonitorProvider is ready.
	/// The list is read once, when the monitor is built.
	/// </summary>
	[Export(InstanceKind.Single, typeof (ISystemReadyMonitor), typeof (SystemReadyMonitor))]
	public class SystemReadyMonitor : ReadyStatusWrapper, ISystemReadyMonitor
	{
		public SystemReadyMonitor(IReadyMonitorProvider readyMonitorProvider)
			: base(readyMonitorProvider.GetReadyMonitors().ToArray())
		{
		}
	}
}
