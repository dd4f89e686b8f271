/*
 * Builds affected-symbol rows, handing each one the navigation service, navigation command factory
 * and fail service injected here.
 */
using Common.Domain.Symbols;
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.Symbols.AffectedSymbols
{
    /// <summary>
    /// One shared instance is used. The list view model passes this Create method as the per-item
    /// mapping, and each row it returns owns a command that needs disposal.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IAffectedSymbolItemViewModelFactory))]
    public class AffectedSymbolItemViewModelFactory : IAffectedSymbolItemViewModelFactory
    {
        private readonly IDevFailService _devFailService;
        private readonly INavigationCommandFactory _navigationCommandFactory;
        private readonly INavigationService _navigationService;

        public AffectedSymbolItemViewModelFactory(INavigationService navigationService,
            INavigationCommandFactory navigationCommandFactory, IDevFailService devFailService)
        {
            _navigationService = navigationService;
            _navigationCommandFactory = navigationCommandFactory;
            _devFailService = devFailService;
        }

        public IAffectedSymbolItemViewModel Create(ILightSymbol lightSymbol)
        {
            return new AffectedSymbolItemViewModel(lightSymbol, _navigationService, _navigationCommandFactory, _devFailService);
        }
    }
}
