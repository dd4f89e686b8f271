/*
 * Shows the details screen for one chart pattern on a symbol. The constructor saves its
 * dependencies and starts Init without awaiting it. Init resolves a symbol context from the symbol
 * name and then builds, in order, a watcher, a trade-with-info view model, an optional trade view
 * model and the pattern view model. Each view model is published through a property that raises
 * PropertyChanged, so bindings fill in as they arrive. One private cancellation token is shared by
 * Init and Dispose, which lets a screen closed early stop the setup partway.
 */
using System;
using Common.Domain.Extensions;
using Common.Domain.Promises;
using Core.Container;
using Core.Framework.Extension.Cancellation;
using JetBrains.Annotations;
using Mobile.Domain.Autochartist;
using Mobile.Domain.Context;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Blotter.Items.Autochartist;
using Mobile.ViewModels.Blotter.Items.Autochartist.Trade;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Symbols.Trade;
using Mobile.ViewModels.Symbols.Watcher;

namespace Mobile.ViewModels.Apps.TradeApp.Autochartists.Details
{
	public class AutochartistDetailsViewModel : 
		TabOrScreenViewModel,
		IAutochartistDetailsViewModel
	{
		private readonly IAutochartist _autochartist;
		private readonly IFactory<IAutochartist, ISymbolContext, IExtendedAutochartistViewModel> _autochartistViewModelFactory;
		/// <summary>
		/// Shared by Init and Dispose. Cancelling it in Dispose makes a pending Init return before
		/// it creates anything.
		/// </summary>
		private readonly IPrivateCancellationToken _cancellationToken;
		private readonly string _methodName;
		private readonly ISymbolContextFactoryWithoutLifetimeScope _symbolContextFactoryWithoutLifetimeScope;
		private readonly ISymbolContextWatcherFactory _symbolContextWatcherFactory;
		private readonly ISymbolTradeWithInfoViewModelFactory _symbolTradeWithInfoViewModelFactory;
		private readonly IAutochartistTradeViewModelFactory _autochartistTradeViewModelFactory;
		private IAutochartistTradeViewModel _autochartistTradeViewModel;
		private IExtendedAutochartistViewModel _autochartistViewModel;
		private bool _showCopyright;
		private ISymbolContext _symbolContext;
		private ISymbolContextWatcher _symbolContextWatcher;
		private ISymbolTradeWithInfoViewModel _symbolTradeWithInfoViewModel;

		public AutochartistDetailsViewModel(
			IAutochartist autochartist,
			string symbolName,
			string methodName,
			IFactory<IAutochartist, ISymbolContext, IExtendedAutochartistViewModel> autochartistViewModelFactory,
			ISymbolTradeWithInfoViewModelFactory symbolTradeWithInfoViewModelFactory,
			ISymbolContextFactoryWithoutLifetimeScope symbolContextFactoryWithoutLifetimeScope,
			ISymbolContextWatcherFactory symbolContextWatcherFactory,
			IMobileRelayCommandFactory mobileRelayCommandFactory,
			IAutochartistTradeViewModelFactory autochartistTradeViewModelFactory,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory)
		{
			_autochartist = autochartist;
			SymbolName = symbolName;
			_methodName = methodName;
			_autochartistViewModelFactory = autochartistViewModelFactory;
			_symbolTradeWithInfoViewModelFactory = symbolTradeWithInfoViewModelFactory;
			_symbolContextFactoryWithoutLifetimeScope = symbolContextFactoryWithoutLifetimeScope;
			_symbolContextWatcherFactory = symbolContextWatcherFactory;
			_autochartistTradeViewModelFactory = autochartistTradeViewModelFactory;
			_cancellationToken = privateCancellationTokenFactory.Create();
			// The command only flips ShowCopyright, and Dispose disposes the command.
			ShowCopyrightCommand = mobileRelayCommandFactory.Create(ChangeShowCopyright);

			// Init is async void, so the constructor returns before the child view models exist.
			// Bindings should expect them to be null until their PropertyChanged fires.
			Init();
		}

		public string SymbolName { get; }
		
		public ISymbolTradeWithInfoViewModel SymbolTradeWithInfoViewModel
		{
			get => _symbolTradeWithInfoViewModel;
			private set
			{
				_symbolTradeWithInfoViewModel = value;
				RaisePropertyChanged(nameof(SymbolTradeWithInfoViewModel));
			}
		}

		public IAutochartistTradeViewModel AutochartistTradeViewModel
		{
			get => _autochartistTradeViewModel;
			private set
			{
				_autochartistTradeViewModel = value;
				RaisePropertyChanged(nameof(AutochartistTradeViewModel));
			}
		}

		public IExtendedAutochartistViewModel AutochartistViewModel
		{
			get => _autochartistViewModel;
			private set
			{
				_autochartistViewModel = value;
				RaisePropertyChanged(nameof(AutochartistViewModel));
			}
		}

		public IMobileCommand ShowCopyrightCommand { get; }

		/// <summary>
		/// Fixed identifier for screen analytics. It does not depend on the symbol or the pattern.
		/// </summary>
		public string AnalyticScreenId => "AutochartistDetails";
		public string Title => MobileStrings.PatternDetails;

		public bool ShowCopyright
		{
			get => _showCopyright;
			private set
			{
				_showCopyright = value;
				RaisePropertyChanged(nameof(ShowCopyright));
			}
		}

		private void ChangeShowCopyright()
		{
			ShowCopyright = !ShowCopyright;
		}

		/// <summary>
		/// Context creation is wrapped in HandleCancellation, and the token is checked afterwards,
		/// so a dispose during the await stops the rest of the setup. The watcher is created before
		/// the view models that use the same context.
		/// </summary>
		private async void Init()
		{
			_symbolContext = await _symbolContextFactoryWithoutLifetimeScope
				.CreateForSomeSymbolAsync(SymbolName, _cancellationToken.PublicToken)
				.HandleCancellation();

			if (_cancellationToken.IsCanceled)
				return;

			_symbolContextWatcher = _symbolContextWatcherFactory.Create(_symbolContext);

			InitSymbolTradeWithInfoViewModel();
			InitAutochartistTradeViewModel();

			AutochartistViewModel = _autochartistViewModelFactory.Create(_autochartist, _symbolContext);
		}

		private void InitAutochartistTradeViewModel()
		{
			// A trade view model exists only when the pattern has a trade side. When it has none,
			// AutochartistTradeViewModel stays null.
			if (_symbolContext != null && _autochartist.TryToGetTradeSide(out var tradeSide))
				AutochartistTradeViewModel = _autochartistTradeViewModelFactory.Create(_symbolContext, tradeSide.Value, _methodName);
		}

		private void InitSymbolTradeWithInfoViewModel()
		{
			// Favorite and status buttons are turned off in this view. The method name is passed
			// through from the caller.
			var symbolTradeWithInfoViewModel = _symbolTradeWithInfoViewModelFactory.Create(
				_symbolContext, 
				FavoriteButtonStatus.Disabled, 
				StatusButtonStatus.Disabled,
				_methodName);

			// The view model is activated before it is published, so bindings never see an
			// instance that is not yet active.
			symbolTradeWithInfoViewModel.Activate();

			SymbolTradeWithInfoViewModel = symbolTradeWithInfoViewModel;
		}

		/// <summary>
		/// The token is cancelled first so that an Init still running stops. The null checks then
		/// cover view models that Init never reached.
		/// </summary>
		public void Dispose()
		{
			_cancellationToken.Cancel();
			_symbolContextWatcher?.Dispose();
			AutochartistViewModel?.Dispose();
			SymbolTradeWithInfoViewModel?.Dispose();
			AutochartistTradeViewModel?.Dispose();
			ShowCopyrightCommand.Dispose();
		}
	}
}
