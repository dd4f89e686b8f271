/*
 * Toolbar item that switches the strategy provider list between card and list layouts. It has two
 * calculated fields derived from the shared view mode service's UseCard flag: a title and a kind.
 * Both show the layout that is not active. The kind is refreshed through the service's
 * UseCardChanged event. The title is refreshed only inside this item's own SwitchViewMode. Dispose
 * unsubscribes from the event and disposes the command.
 */
using Common.ViewModels.Threading;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.TabToolbarItems;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.TabToolbarItems.ViewModels
{
	[Export(InstanceKind.PerDependency, "Copy", typeof(IStrategyProvidersViewModeSwitcherToolbarItemViewModel))]
	public sealed class StrategyProvidersViewModeSwitcherToolbarItemViewModel : ViewModel, IStrategyProvidersViewModeSwitcherToolbarItemViewModel
	{
		private readonly IStrategyProvidersViewModeService _strategyProvidersViewModeService;
		private readonly ICalculatedField<TabToolbarItemKind> _tabToolbarItemKindField;
		private readonly ICalculatedField<string> _titleField;
		public bool IsVisible { get; } = true;

		public StrategyProvidersViewModeSwitcherToolbarItemViewModel(IMobileRelayCommandFactory mobileRelayCommandFactory, IStrategyProvidersViewModeService strategyProvidersViewModeService)
		{
			_strategyProvidersViewModeService = strategyProvidersViewModeService;
			Command = mobileRelayCommandFactory.Create(SwitchViewMode);

			// With UseCard true the title is the list-layout text; after a Switch makes it false,
			// the title becomes the cards-layout text.
			_titleField = CalculatedFields.CreateCalculatedField(this, nameof(Title),
				() => !_strategyProvidersViewModeService.UseCard
					? MobileStrings.Layout_Colon_Cards
					: MobileStrings.Layout_Colon_List);

			// Mirrors the title: UseCard true gives StrategyProvidersList, and false gives
			// StrategyProvidersCards.
			_tabToolbarItemKindField = CalculatedFields.CreateCalculatedField(this, nameof(Kind),
				() => !_strategyProvidersViewModeService.UseCard
					? TabToolbarItemKind.StrategyProvidersCards
					: TabToolbarItemKind.StrategyProvidersList);

			// Subscribes to the service, which outlives this item, so Dispose must remove the
			// handler.
			_strategyProvidersViewModeService.UseCardChanged += OnStrategyProvidersViewModeServiceUseCardChanged;
		}

		public TabToolbarItemKind Kind => _tabToolbarItemKindField.Value;

		public IMobileCommand Command { get; }

		public string Title => _titleField.Value;

		private void OnStrategyProvidersViewModeServiceUseCardChanged()
		{
			_tabToolbarItemKindField.Refresh();
		}

		/// <summary>
		/// Switch raises UseCardChanged synchronously, which refreshes Kind; the next line then
		/// refreshes Title.
		/// </summary>
		private void SwitchViewMode()
		{
			_strategyProvidersViewModeService.Switch();
			_titleField.Refresh();
		}

		public void Dispose()
		{
			_strategyProvidersViewModeService.UseCardChanged -= OnStrategyProvidersViewModeServiceUseCardChanged;
			Command.Dispose();
		}
	}
}
