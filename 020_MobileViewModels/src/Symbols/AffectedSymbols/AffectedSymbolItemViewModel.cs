/*
 * Represents one read-only row in an affected-symbols list. It copies the symbol's name and
 * description at construction and exposes a command that pushes the symbol overview page for that
 * symbol. The row owns the command built by the navigation command factory and releases it in
 * Dispose. A second Dispose is reported through the fail service and does nothing else.
 */
using System;
using Common.Domain.Symbols;
using Core.Framework.Extension.Application;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;
using System.ComponentModel;

namespace Mobile.ViewModels.Symbols.AffectedSymbols
{
    public class AffectedSymbolItemViewModel : IAffectedSymbolItemViewModel
    {
        private readonly IDevFailService _devFailService;
        private readonly INavigationService _navigationService;
        private readonly ILightSymbol _symbol;
        private bool _disposed;

        public AffectedSymbolItemViewModel(ILightSymbol symbol, INavigationService navigationService,
            INavigationCommandFactory navigationCommandFactory, IDevFailService devFailService)
        {
            _symbol = symbol;
            _navigationService = navigationService;
            _devFailService = devFailService;

            Name = symbol.Name;
            Description = symbol.Description;

            // The command runs ShowSymbolOverview, and it lives until the row is disposed.
            ShowSymbolOverviewCommand = navigationCommandFactory.Create(ShowSymbolOverview);
        }

        public string Name { get; }
        public string Description { get; }
        public IMobileCommand ShowSymbolOverviewCommand { get; }

        /// <summary>
        /// The row never changes after creation, so this is never raised.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void ShowSymbolOverview()
        {
            // The overview page is told which symbol to show by name only.
            var symbolOverviewViewModelParameters = new SymbolOverviewViewModelParameters {SymbolName = _symbol.Name};
            _navigationService.Push(typeof(SymbolOverviewViewModel), symbolOverviewViewModelParameters);
        }

        public void Dispose()
        {
            // The flag makes the command's Dispose run once. Later calls only report through the
            // fail service.
            if (_disposed)
            {
                _devFailService.FailIfNeeded("CTXM-9487 Double dispose is prohibited for " + GetType().Name);
                return;
            }

            _disposed = true;
            ShowSymbolOverviewCommand.Dispose();
        }
    }
}
