using System;

namespace Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial
{
	/// <summary>
	/// A top view model and, when it has tabs, its current tab.
	/// </summary>
	public interface ITopViewModelAndCurrentTabViewModel
	{
		Type TopViewModelType { get; }

		Type? CurrentTabViewModelType { get; }
	}
}
