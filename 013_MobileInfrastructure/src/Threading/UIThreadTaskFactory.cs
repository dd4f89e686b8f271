/*
 * Plain TaskFactory whose default scheduler is the supplied UIThreadTaskScheduler, so tasks it
 * starts run through that scheduler.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Implementation.Tasks;

namespace Mobile.Infrastructure.Threading
{
	public class UIThreadTaskFactory : TaskFactory
	{
		public UIThreadTaskFactory(UIThreadTaskScheduler mainThreadTaskScheduler)
			: base(mainThreadTaskScheduler)
		{
		}
	}
}
