/*
 * Builds sheet content view models. The container supplies the navigation, formatting and
 * child-factory dependencies once, and each Create call combines them with the caller's symbol
 * context, target context and trade listener. Every call returns a new instance that the caller
 * owns; ChartTargetSheetViewModel disposes its instance in its own Dispose. The class is
 * registered as a single instance, so all callers share the same held dependencies.
 */
using Core.Container;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;
using Mobile.Domain.Context;
using Mobile.ViewModels.Chart.Targets.Details;
using Mobile.ViewModels.Chart.Targets.Settings;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Targets.Trade;
using Common.Domain.Symbols;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Chart.Targets.ActionSheet
{
    [Export(InstanceKind.Single, typeof(ITargetActionSheetContentViewModelFactory))]
    public class TargetActionSheetContentViewModelFactory : ITargetActionSheetContentViewModelFactory
    {
        private readonly INavigationCommandFactory _navigationCommandFactory;
        private readonly INavigationService _navigationService;
        private readonly ITargetDetailsViewModelFactory _targetDetailsViewModelFactory;
        private readonly IFactory<ISymbol, ITargetSettingsViewModel> _targetSettingsViewModelFactory;
        private readonly ITargetTradeViewModelFactory _targetTradeViewModelFactory;
        private readonly IUserTimeStringWithOffsetProvider _userTimeStringWithOffsetProvider;

        public TargetActionSheetContentViewModelFactory(
            ITargetDetailsViewModelFactory targetDetailsViewModelFactory,
            IUserTimeStringWithOffsetProvider userTimeStringWithOffsetProvider,
            INavigationService navigationService,
            IFactory<ISymbol, ITargetSettingsViewModel> targetSettingsViewModelFactory,
            INavigationCommandFactory navigationCommandFactory,
            ITargetTradeViewModelFactory targetTradeViewModelFactory)
        {
            _targetDetailsViewModelFactory = targetDetailsViewModelFactory;
            _userTimeStringWithOffsetProvider = userTimeStringWithOffsetProvider;
            _navigationService = navigationService;
            _targetSettingsViewModelFactory = targetSettingsViewModelFactory;
            _navigationCommandFactory = navigationCommandFactory;
            _targetTradeViewModelFactory = targetTradeViewModelFactory;
        }

        /// <summary>
        /// The argument order must match TargetActionSheetContentViewModel's constructor exactly.
        /// The listener is not used by the content itself; it is handed on to the trade view model
        /// that the content creates, and the symbol and target contexts are used as given, without
        /// copying.
        /// </summary>
        public ITargetActionSheetContentViewModel Create(ISymbolContext symbolContext, ITargetContext targetContext, ITargetTradeListener targetTradeListener)
        {
            return new TargetActionSheetContentViewModel(symbolContext,
                                                         targetContext,
                                                         _targetDetailsViewModelFactory,
                                                         _userTimeStringWithOffsetProvider,
                                                         _navigationService,
                                                         _targetSettingsViewModelFactory,
                                                         _navigationCommandFactory,
                                                         targetTradeListener,
                                                         _targetTradeViewModelFactory);
        }
    }
}
