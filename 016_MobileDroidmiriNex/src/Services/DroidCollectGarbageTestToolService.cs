/*
 * An Android subclass of CollectGarbageTestToolService that adds nothing, passing the toast
 * service and the task scheduler provider straight to the base constructor.
 */
using Core.Framework.Extension.Tasks;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.TestTools.GC;

namespace Mobile.Droid.miriNex.Services
{
	public class DroidCollectGarbageTestToolService : CollectGarbageTestToolService
	{
		public DroidCollectGarbageTestToolService(IToastService toastService, ITaskSchedulersProvider taskSchedulersProvider)
			: base(toastService, taskSchedulersProvider)
		{
		}
	}
}
