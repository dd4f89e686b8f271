/*
 * Exports one shared factory. Each Create call wraps the given ISymbolContext in a new, separate
 * MobileIsGuaranteedStopLossAllowedValueSource.
 */
using Common.ViewModels.Protection.StopLoss;
using Core.Container.Attributes;
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Protection.StopLoss
{
    [Export(InstanceKind.Single, typeof(IMobileIsGuaranteedStopLossAllowedValueSourceFactory))]
    public class MobileIsGuaranteedStopLossAllowedValueSourceFactory : IMobileIsGuaranteedStopLossAllowedValueSourceFactory
    {
        public IIsGuaranteedStopLossAllowedValueSource Create(ISymbolContext symbolContext)
        {
            return new MobileIsGuaranteedStopLossAllowedValueSource(symbolContext);
        }
    }
}
