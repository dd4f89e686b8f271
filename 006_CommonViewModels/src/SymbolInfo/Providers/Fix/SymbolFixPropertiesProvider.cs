/*
 * Supplies at most one row for a symbol: a constant "FIX Symbol ID" header with the symbol's Id as
 * its value. The row appears only when the build configuration reports the FIX API as available.
 */
using System.Collections.Generic;
using Common.Domain.Application.Configuration;
using Common.Domain.Symbols;
using Common.Domain.ValueSources;
using Core.Container.Attributes;

namespace Common.ViewModels.SymbolInfo.Providers.Fix
{
    [Export(InstanceKind.PerDependency, typeof(ISymbolFixPropertiesProvider))]
    public class SymbolFixPropertiesProvider : SymbolPropertiesProviderBase, ISymbolFixPropertiesProvider
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ISymbolPropertyViewModelFactory _symbolPropertyViewModelFactory;

        public SymbolFixPropertiesProvider(ISymbol symbolModel, IBuildConfiguration buildConfiguration,
            ISymbolPropertyViewModelFactory symbolPropertyViewModelFactory) : base(symbolModel)
        {
            _buildConfiguration = buildConfiguration;
            _symbolPropertyViewModelFactory = symbolPropertyViewModelFactory;
            UpdateProperties();
        }

        protected override IEnumerable<ISymbolPropertyViewModel> CreateProperties()
        {
            // When the FIX API is unavailable the sequence is empty, so this provider adds no rows
            // at all.
            if (!_buildConfiguration.IsFixApiAvailable)
            {
                yield break;
            }

            // Both value sources are constants, so the row is not refreshed if the symbol's Id
            // changes.
            yield return _symbolPropertyViewModelFactory.Create(new ConstantValueSource<string>("FIX Symbol ID"), new ConstantValueSource<string>(SymbolModel.Id.ToString()));
        }
    }
}
