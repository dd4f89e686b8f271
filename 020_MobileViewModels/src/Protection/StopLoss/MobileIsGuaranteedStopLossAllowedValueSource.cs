/*
 * Reports whether a guaranteed stop loss is allowed for the symbol currently held by an
 * ISymbolContext. The value is calculated through ValueSourcePerDependency.
 */
using Common.Domain.ValueSources;
using Common.ViewModels.Protection.StopLoss;
using JetBrains.Annotations;
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Protection.StopLoss
{
    internal partial class MobileIsGuaranteedStopLossAllowedValueSource : ValueSourcePerDependency<bool>,
                                                                          IIsGuaranteedStopLossAllowedValueSource
    {
        private readonly ISymbolContext _symbolContext;

        protected override bool CalculateValue()
        {
            // Reads the flag from the context's current symbol value each time the value is
            // calculated.
            return _symbolContext.Value.IsGuaranteedStopLossAllowed;
        }
    }
}
