/*
 * Toolbar item that turns on strategy search. Its command only sets the shared search-mode flag to
 * true and does not turn it off; the search mode service then raises SearchToggled for whoever
 * listens. Kind and title are fixed, and the item is always visible.
 */
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.Search;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.TabToolbarItems;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.TabToolbarItems
{
	[Export(InstanceKind.PerDependency, "Copy", typeof(IStrategyProvidersSearchToolbarItemViewModel))]
	public class StrategyProvidersSearchToolbarItemViewModel : ViewModel, IStrategyProvidersSearchToolbarItemViewModel
	{
		private readonly IStrategySearchModeService _strategySearchModeService;

		public TabToolbarItemKind Kind { get; } = TabToolbarItemKind.Search;

		public string Title { get; } = MobileStrings.Search;

		public StrategyProvidersSearchToolbarItemViewModel(IStrategySearchModeService strategySearchModeService)
		{
			_strategySearchModeService = strategySearchModeService;
			Kind = TabToolbarItemKind.Search;
			Command = new MobileRelayCommand(TurnOnSearch);
		}

		public bool IsVisible => true;

		public IMobileCommand Command { get; }

		/// <summary>
		/// Assigning true raises SearchToggled even if search is already on, because the service
		/// raises the event on every set.
		/// </summary>
		private void TurnOnSearch()
		{
			_strategySearchModeService.IsOn = true;
		}

		public void Dispose()
		{
			Command?.Dispose();
		}
	}
}
