using Common.Domain.MemoryProfiling;
using Common.ViewModels.Threading;

namespace Mobile.ViewModels.Base
{
	// Сразу бы отметить здесь все наследники как абстрактные. Но этого сделать не получится - MvvmCross с таким трюком бежать не сможет - рептилоиды даже тестируемо реализовать не могли.
	public class ViewModel : MvvmCross.Core.ViewModels.MvxNotifyPropertyChanged, IViewModelWithRaisePropertyChanged
	{
		protected ViewModel()
		{
			// Registered with the memory monitor on creation and removed in the finalizer, so
			// instances that are never collected show up.
			MemoryMonitorService.Add(this);
		}

		~ViewModel()
		{
			MemoryMonitorService.Remove();
		}
	}
}
