/*
 * Expandable group view model whose children are expandable parent account view models. It exposes
 * display names, a plant status title and a tooltip command, notifies property changes and is
 * disposable.
 */
using Common.ViewModels.Collections;
using Mobile.ViewModels.Commands;

namespace  Mobile.ViewModels.Apps.CopyApp.Followers.Grouping
{
	public interface IBrokerViewModel: IExpandableGroup<IExpandableParentAccountViewModel>, System.ComponentModel.INotifyPropertyChanged, System.IDisposable
	{
		string Name { get; }
		string BrokerName { get; }
		string PlantStatusTitle { get; }
		IMobileCommand InfoTooltipCommand { get; }
	}
}
