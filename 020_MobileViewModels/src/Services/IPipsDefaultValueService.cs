/*
 * Supplies default pips values, either from a symbol context or from an existing nullable value
 * when modifying.
 */
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Services
{
    public interface IPipsDefaultValueService
    {
        decimal GetDefaultValue(ISymbolContext symbolContext);

        decimal GetDefaultValueForModify(decimal? positionContextValue);
    }
}
