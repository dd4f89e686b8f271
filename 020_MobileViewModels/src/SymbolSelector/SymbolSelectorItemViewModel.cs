/*
 * Wraps one symbol as a checkable row in a symbol selector, titled with the symbol's name and
 * starting unchecked. It takes the pip size once and builds a thread-safe status source for the
 * row, which the row owns and releases on disposal. Callers match rows to symbols with IsMySymbol
 * and push the row's symbol into a shared context with ApplySymbolToContext.
 */
using System.Diagnostics;
using Common.Domain.Symbols;
using Common.Domain.Symbols.SymbolStatus;
using Common.Domain.Symbols.SymbolStatus.Factories;
using Core.Framework.Extension.Application;
using Mobile.Domain.Context;
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.SymbolSelector
{
    [DebuggerDisplay("SymbolSelectorItemViewModel - {Title}")]
    public sealed class SymbolSelectorItemViewModel : CheckBoxItemViewModelBase, ISymbolSelectorItemViewModel
    {
        private readonly IDevFailService _devFailService;
        private readonly ISymbol _symbolModel;
        private bool _isDisposed;

        public SymbolSelectorItemViewModel(ISymbol symbolModel, ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory, IDevFailService devFailService)
            : base(symbolModel.Name, false)
        {
            _symbolModel = symbolModel;
            _devFailService = devFailService;
            PipSize = symbolModel.DigitsInfo.PipSize;
            // Each row gets its own status source from the factory, and Dispose must release it.
            SymbolStatus = symbolStatusValueSourceFactory.CreateValueSource(symbolModel).ToThreadSafeViewModel();
        }

        public IThreadSafeValueSourceViewModel<ISymbolStatus> SymbolStatus { get; }
        public decimal PipSize { get; }

        public void ApplySymbolToContext(IContext<ISymbol> context)
        {
            context.Value = _symbolModel;
        }

        public bool IsMySymbol(ISymbol otherSymbolModel)
        {
            // Only Id is compared, so two different symbol objects with the same Id count as the
            // same symbol.
            return _symbolModel.Id == otherSymbolModel.Id;
        }

        public override void Dispose()
        {
            // A second Dispose is reported through the fail service and returns at once, so the
            // status source and base class are not disposed twice.
            if (_isDisposed)
            {
                _devFailService.FailIfNeeded("Double dispose is prohibited for SymbolSelectorItemViewModel");
                return;
            }

            _isDisposed = true;
            SymbolStatus.Dispose();
            base.Dispose();
        }
    }
}
