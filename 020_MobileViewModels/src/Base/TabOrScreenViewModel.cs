using Common.Domain.MemoryProfiling;
using Common.ViewModels.Threading;

namespace Mobile.ViewModels.Base
{
	// Сразу бы отметить здесь все наследники как абстрактные. Но этого сделать не получится - MvvmCross с таким трюком бежать не сможет - рептилоиды даже тестируемо реализовать не могли.
	public class TabOrScreenViewModel : MvvmCross.Core.ViewModels.MvxViewModel, IViewModelWithRaisePropertyChanged
	{
		protected TabOrScreenViewModel()
		{
			// Registered with the memory monitor on creation and removed in the finalizer, so
			// leaked view models can be tracked.
			MemoryMonitorService.Add(this);
		}

		~TabOrScreenViewModel()
		{
			MemoryMonitorService.Remove();
		}
	}
}
