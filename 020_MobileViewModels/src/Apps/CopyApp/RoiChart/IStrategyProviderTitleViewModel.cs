/*
 * Title view model with demo and live flags and a title text; it notifies changes.
 */
using System.ComponentModel;

namespace  Mobile.ViewModels.Apps.CopyApp.RoiChart
{
	public interface IStrategyProviderTitleViewModel : INotifyPropertyChanged
	{
		bool IsDemo { get; }
		bool IsLive { get; }
		string Title { get; }
	}
}
