/*
 * Builds the state behind the action bar: a screen title and title view type that follow their
 * providers, an account selector over all accounts, a symbol selector tied to the current symbol
 * context, and the top-right buttons. The constructor attaches three provider handlers. The two
 * title handlers refresh calculated fields. The symbol context handler disposes the old symbol
 * selector and creates a new one, or sets null when there is no context. Dispose detaches the same
 * three handlers and disposes every child view model it holds.
 */
using Common.ViewModels.Threading;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.ActionBar;
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.SymbolSelector;

namespace Mobile.ViewModels.Main
{
	/// <summary>
	/// Single (the main page creates it in the main container); Dispose detaches the handlers it attaches to the scope's
	/// providers.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IActionBarViewModel))]
	public class ActionBarViewModel : ViewModel, IActionBarViewModel
	{
		private readonly IActiveScreenTitleProvider _activeScreenTitleProvider;
		private readonly ICurrentSymbolContextService _currentSymbolContextService;
		private readonly ICalculatedField<string> _plainTitle;
		private readonly Core.Container.IFactory<ISymbolContext, ISymbolSelectorViewModel> _symbolSelectorViewModelFactory;
		private readonly ICalculatedField<TitleViewType> _titleViewType;
		private readonly ITitleViewTypeProvider _titleViewTypeProvider;

		/// <summary>
		/// Null while there is no current symbol context; each replacement disposes the previous
		/// instance first.
		/// </summary>
		private ISymbolSelectorViewModel _symbolSelectorViewModel;

		public ActionBarViewModel(
			ILinkedAccountsSelectorViewModelFactory linkedAccountsSelectorViewModelFactory,
			Core.Container.IFactory<ISymbolContext, ISymbolSelectorViewModel> symbolSelectorViewModelFactory,
			Core.Container.IFactory<ITopRightButtonsViewModel> topRightButtonsViewModelFactory,
			IActiveScreenTitleProvider activeScreenTitleProvider,
			ITitleViewTypeProvider titleViewTypeProvider,
			ICurrentSymbolContextService currentSymbolContextService)
		{
			// The AllAccounts filter is fixed here; this view model owns the selector and disposes
			// it in Dispose.
			TraderAccountsSelectorViewModel = linkedAccountsSelectorViewModelFactory.Create(AccountSelectorFilterType.AllAccounts);

			_symbolSelectorViewModelFactory = symbolSelectorViewModelFactory;
			_activeScreenTitleProvider = activeScreenTitleProvider;
			_titleViewTypeProvider = titleViewTypeProvider;
			_currentSymbolContextService = currentSymbolContextService;

			// Both calculated fields read their providers through lambdas, and the change handlers
			// below call Refresh on them when the providers signal a change.
			_plainTitle = this.CreateCalculatedField(nameof(PlainTitle), () => _activeScreenTitleProvider.Title);
			_titleViewType = this.CreateCalculatedField(nameof(TitleViewType), () => _titleViewTypeProvider.CurrentType);

			_titleViewTypeProvider.TypeChanged += TitleViewTypeProviderOnTypeChanged;
			_activeScreenTitleProvider.Changed += OnActiveViewModelChanged;
			_currentSymbolContextService.SymbolContextChanged += SymbolContextChanged;

			// The symbol selector is created for the current symbol context, if any, and rebuilt
			// on each symbol context change.
			SymbolContextChanged();
			TopRightButtonsViewModel = topRightButtonsViewModelFactory.Create();
		}

		public ISymbolSelectorViewModel SymbolSelectorViewModel
		{
			get
			{
				return _symbolSelectorViewModel;
			}

			private set
			{
				_symbolSelectorViewModel = value;
				RaisePropertyChanged(nameof(SymbolSelectorViewModel));
			}
		}

		public string PlainTitle => _plainTitle.Value;

		public ILinkedAccountsSelectorViewModel TraderAccountsSelectorViewModel { get; }

		public TitleViewType TitleViewType => _titleViewType.Value;

		public ITopRightButtonsViewModel TopRightButtonsViewModel { get; }

		private void SymbolContextChanged()
		{
			// The old selector is disposed before the new one is assigned, since no other
			// reference to it is kept here.
			SymbolSelectorViewModel?.Dispose();

			var symbolContext = _currentSymbolContextService.CurrentSymbolContext;
			// A null context yields a null selector, so anything bound to SymbolSelectorViewModel
			// must cope with null; the setter raises the property change either way.
			SymbolSelectorViewModel = symbolContext != null ? _symbolSelectorViewModelFactory.Create(symbolContext) : null;
		}

		private void TitleViewTypeProviderOnTypeChanged()
		{
			_titleViewType.Refresh();
		}

		private void OnActiveViewModelChanged()
		{
			_plainTitle.Refresh();
		}

		public void Dispose()
		{
			// Handlers are detached before the children are disposed, so a symbol context event
			// can no longer rebuild a selector while disposal runs.
			_activeScreenTitleProvider.Changed -= OnActiveViewModelChanged;
			_currentSymbolContextService.SymbolContextChanged -= SymbolContextChanged;
			_titleViewTypeProvider.TypeChanged -= TitleViewTypeProviderOnTypeChanged;

			// Null-conditional because the symbol selector may be absent; the constructor always
			// sets the other two.
			SymbolSelectorViewModel?.Dispose();
			TraderAccountsSelectorViewModel.Dispose();
			TopRightButtonsViewModel.Dispose();
		}
	}
}
