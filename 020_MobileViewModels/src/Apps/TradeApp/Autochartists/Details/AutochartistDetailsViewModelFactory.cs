/*
 * Builds pattern details view models. It holds the seven shared dependencies from the container
 * and adds the per-call pattern, symbol name and method name. The container gives each consumer
 * its own factory instance. Every Create call returns a new view model, which starts loading its
 * symbol data straight away, and the caller must dispose it.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Autochartist;
using Mobile.Domain.Context;
using Mobile.ViewModels.Blotter.Items.Autochartist.Trade;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Symbols.Trade;
using Mobile.ViewModels.Symbols.Watcher;

namespace Mobile.ViewModels.Apps.TradeApp.Autochartists.Details
{
	[Export(InstanceKind.PerDependency, typeof(IAutochartistDetailsViewModelFactory))]
	public class AutochartistDetailsViewModelFactory : IAutochartistDetailsViewModelFactory
	{
		/// <summary>
		/// All seven dependencies are passed unchanged to every view model this factory builds.
		/// </summary>
		private readonly IAutochartistTradeViewModelFactory _autochartistTradeViewModelFactory;
		private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
		private readonly IFactory<IAutochartist, ISymbolContext, IExtendedAutochartistViewModel> _autochartistViewModelFactory;
		private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;
		private readonly ISymbolContextFactoryWithoutLifetimeScope _symbolContextFactoryWithoutLifetimeScope;
		private readonly ISymbolContextWatcherFactory _symbolContextWatcherFactory;
		private readonly ISymbolTradeWithInfoViewModelFactory _symbolTradeWithInfoViewModelFactory;

		public AutochartistDetailsViewModelFactory(
			IFactory<IAutochartist, ISymbolContext, IExtendedAutochartistViewModel> autochartistViewModelFactory,
			ISymbolTradeWithInfoViewModelFactory symbolTradeWithInfoViewModelFactory,
			ISymbolContextFactoryWithoutLifetimeScope symbolContextFactoryWithoutLifetimeScope,
			ISymbolContextWatcherFactory symbolContextWatcherFactory,
			IMobileRelayCommandFactory mobileRelayCommandFactory,
			IAutochartistTradeViewModelFactory autochartistTradeViewModelFactory, 
			IPrivateCancellationTokenFactory privateCancellationTokenFactory)
		{
			_autochartistViewModelFactory = autochartistViewModelFactory;
			_symbolTradeWithInfoViewModelFactory = symbolTradeWithInfoViewModelFactory;
			_symbolContextFactoryWithoutLifetimeScope = symbolContextFactoryWithoutLifetimeScope;
			_symbolContextWatcherFactory = symbolContextWatcherFactory;
			_mobileRelayCommandFactory = mobileRelayCommandFactory;
			_autochartistTradeViewModelFactory = autochartistTradeViewModelFactory;
			_privateCancellationTokenFactory = privateCancellationTokenFactory;
		}

		/// <summary>
		/// The symbol name is resolved to a symbol context later, inside the new view model. This
		/// call returns without waiting for that lookup.
		/// </summary>
		public IAutochartistDetailsViewModel Create(IAutochartist autochartist, string symbolName, string methodName)
		{
			return new AutochartistDetailsViewModel(autochartist, 
				symbolName, 
				methodName,
				_autochartistViewModelFactory,
				_symbolTradeWithInfoViewModelFactory,
				_symbolContextFactoryWithoutLifetimeScope,
				_symbolContextWatcherFactory,
				_mobileRelayCommandFactory,
				_autochartistTradeViewModelFactory,
				_privateCancellationTokenFactory);
		}
	}
}
