/*
 * Toolbar item that shares a link to the current strategy provider. Its asynchronous command
 * passes the provider from the shared context to the share-link service. The item is always
 * visible, has no title and owns its command, which it disposes.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Context;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.TabToolbarItems;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.TabToolbarItems
{
	[Export(InstanceKind.PerDependency, "Copy", typeof(IStrategyProvidersShareToolbarItemViewModel))]
	public class StrategyProvidersShareToolbarItemViewModel : ViewModel, IStrategyProvidersShareToolbarItemViewModel
	{
		private readonly IStrategyProviderContext _strategyProviderContext;
		private readonly IStrategyProviderShareLinkService _strategyProviderShareLinkService;

		public TabToolbarItemKind Kind { get; } = TabToolbarItemKind.Share;

		public StrategyProvidersShareToolbarItemViewModel(IStrategyProviderContext strategyProviderContext, IStrategyProviderShareLinkService strategyProviderShareLinkService)
		{
			_strategyProviderContext = strategyProviderContext;
			_strategyProviderShareLinkService = strategyProviderShareLinkService;
			Command = new AsyncMobileRelayCommand(ShareLink);
		}

		public bool IsVisible => true;

		public IMobileCommand Command { get; }

		public string? Title => null;

		/// <summary>
		/// The context's provider is read when the command runs, not when the item is built. The
		/// service's task is returned directly, so the command awaits the share and sees its
		/// outcome.
		/// </summary>
		private Task ShareLink()
		{
			return _strategyProviderShareLinkService.Share(_strategyProviderContext.StrategyProvider);
		}

		public void Dispose()
		{
			Command?.Dispose();
		}
	}
}
