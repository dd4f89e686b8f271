/*
 * Shows the symbols affected by one currency as a page. InitializeAsync receives the parameters,
 * creates a repository for the requested currency and maps the repository's items to row view
 * models through the item factory. The result is wrapped for UI-thread use. Items is null until
 * that point, so a property change is raised afterwards for bindings to pick up the new
 * collection. The page owns both the repository and the collection and disposes them with itself.
 */
using System.Threading.Tasks;
using Common.ViewModels.Collections;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Symbols.AffectedSymbols;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Main;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Symbols.AffectedSymbols
{
    [Export(InstanceKind.PerDependency, typeof(AffectedSymbolListViewModel))]
    public class AffectedSymbolListViewModel : PageViewModel<AffectedSymbolListViewModelParameters>
    {
        private readonly IAffectedSymbolItemViewModelFactory _affectedSymbolItemViewModelFactory;
        private readonly IAffectedSymbolRepositoryFactory _affectedSymbolRepositoryFactory;
        private readonly IViewModelCollectionFactory _viewModelCollectionFactory;
        private IAffectedSymbolRepository _repository;

        public AffectedSymbolListViewModel(IMainThreadDispatcher mainThreadDispatcher,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IAffectedSymbolRepositoryFactory affectedSymbolRepositoryFactory,
            IAffectedSymbolItemViewModelFactory affectedSymbolItemViewModelFactory,
            IViewModelCollectionFactory viewModelCollectionFactory)
            : base(mainThreadDispatcher, privateCancellationTokenFactory)
        {
            _affectedSymbolRepositoryFactory = affectedSymbolRepositoryFactory;
            _affectedSymbolItemViewModelFactory = affectedSymbolItemViewModelFactory;
            _viewModelCollectionFactory = viewModelCollectionFactory;
        }

        public IUIThreadCollection<IAffectedSymbolItemViewModel> Items { get;
            private set; }

        public override string Title { get; } = MobileStrings.AffectedSymbols;
        public override string AnalyticScreenId { get; } = "AffectedSymbols";

        protected override async Task InitializeAsync(AffectedSymbolListViewModelParameters parameters,
            IPublicCancellationToken cancellationToken)
        {
            await base.InitializeAsync(parameters, cancellationToken);

            // The repository is created here and not in the constructor because the currency only
            // arrives with the parameters.
            _repository = _affectedSymbolRepositoryFactory.Create(parameters.Currency);
            // Each repository item becomes a row through the factory's Create, so the collection
            // follows the repository's items.
            Items = _viewModelCollectionFactory.Create(_repository.Items, _affectedSymbolItemViewModelFactory.Create).AsUIThreadCollection();
            // Items has a private setter with no notification of its own, so this raise is the
            // only signal bindings get.
            RaisePropertyChanged(nameof(Items));
        }

        public override void Dispose()
        {
            // The null-conditional calls cover disposal before InitializeAsync has run, when
            // neither the repository nor Items exists yet.
            _repository?.Dispose();
            Items?.Dispose();
            base.Dispose();
        }
    }
}
