/*
 * Toolbar item that marks or unmarks the current strategy provider as a favorite. Its displayed
 * kind is a calculated field read from the provider's IsFavorite flag. The field is refreshed from
 * two paths: the provider's IsFavoriteChanged event, and the end of the item's own toggle command.
 * A private cancellation token ties the pending toggle to this instance, so Dispose can stop a
 * late refresh after the item is gone.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Extensions;
using Common.ViewModels.Threading;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Context;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.TabToolbarItems;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.TabToolbarItems
{
	/// <summary>
	/// PerDependency, so each toolbar gets its own instance with its own cancellation token and
	/// event subscription.
	/// </summary>
	[Export(InstanceKind.PerDependency, "Copy", typeof(IStrategyProvidersAddToFavoritesToolbarItemViewModel))]
	public class StrategyProvidersAddToFavoritesToolbarItemViewModel : ViewModel, IStrategyProvidersAddToFavoritesToolbarItemViewModel
	{
		private readonly IPrivateCancellationToken _cancellationToken;
		private readonly IFavoriteStrategyProvidersService _favoriteStrategyProvidersService;
		private readonly IStrategyProviderContext _strategyProviderContext;
		private readonly ICalculatedField<TabToolbarItemKind> _tabToolbarItemKindField;

		public StrategyProvidersAddToFavoritesToolbarItemViewModel(
			IStrategyProviderContext strategyProviderContext,
			IFavoriteStrategyProvidersService favoriteStrategyProvidersService,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory,
			IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory)
		{
			_strategyProviderContext = strategyProviderContext;
			_favoriteStrategyProvidersService = favoriteStrategyProvidersService;
			// The token is owned by this item; its public side goes to the service call, and
			// Dispose cancels it.
			_cancellationToken = privateCancellationTokenFactory.Create();

			// Kind reads this field; Refresh recomputes GetToolbarItemKind and reports a change to
			// Kind.
			_tabToolbarItemKindField = CalculatedFields.CreateCalculatedField(this, nameof(Kind), GetToolbarItemKind);

			// Keeps the icon in step when the favorite flag changes elsewhere; Dispose removes
			// this handler so the provider does not keep this item alive.
			_strategyProviderContext.StrategyProvider.IsFavoriteChanged += _tabToolbarItemKindField.Refresh;

			Command = asyncMobileRelayCommandFactory.Create(ToggleFavorite);
		}

		public TabToolbarItemKind Kind => _tabToolbarItemKindField.Value;

		public bool IsVisible => true;

		public IMobileCommand Command { get; }

		public string? Title => null;

		private async Task ToggleFavorite()
		{
			await _favoriteStrategyProvidersService.ToggleIsFavorite(_strategyProviderContext.StrategyProvider, _cancellationToken.PublicToken)
				.HandleCancellation();

			// If Dispose ran while the call was pending, the item is torn down, so the refresh is
			// skipped.
			if (_cancellationToken.IsCanceled)
			{
				return;
			}

			// Refreshes here as well as through IsFavoriteChanged, so the kind updates after a
			// toggle even without that event.
			_tabToolbarItemKindField.Refresh();
		}

		private TabToolbarItemKind GetToolbarItemKind()
		{
			// The kind offers the opposite action: a provider that is not a favorite shows
			// MarkFavorite, and a favorite shows UnmarkFavorite.
			return !_strategyProviderContext.StrategyProvider.IsFavorite
				? TabToolbarItemKind.MarkFavorite
				: TabToolbarItemKind.UnmarkFavorite;
		}

		public void Dispose()
		{
			_strategyProviderContext.StrategyProvider.IsFavoriteChanged -= _tabToolbarItemKindField.Refresh;
			_cancellationToken.Cancel();
			Command?.Dispose();
		}
	}
}
