/*
 * Computes the stop-loss state for one symbol from the account's limited-risk flag and the
 * symbol's guaranteed stop-loss permission, and recalculates when either source reports a change.
 * The constructor wires both change events to Invalidate, and Dispose unhooks them before the base
 * disposal.
 */
using Common.Domain.Symbols;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Protection.StopLoss
{
    [Export(InstanceKind.PerDependency, typeof(IStopLossStateValueSource))]
    public class StopLossStateValueSource : ValueSourcePerDependency<StopLossState>, IStopLossStateValueSource
    {
        private readonly IIsLimitedRiskAccountEagerValueSource _isLimitedRiskAccountEagerValueSource;
        private readonly ISymbol _symbolModel;

        public StopLossStateValueSource(ISymbol symbolModel, IIsLimitedRiskAccountEagerValueSource isLimitedRiskAccountEagerValueSource) :
            base(ThreadKind.Main)
        {
            _symbolModel = symbolModel;
            _isLimitedRiskAccountEagerValueSource = isLimitedRiskAccountEagerValueSource;
            _symbolModel.IsGuaranteedStopLossAllowedChanged += Invalidate;
            _isLimitedRiskAccountEagerValueSource.Invalidated += Invalidate;
        }

        protected override StopLossState CalculateValue()
        {
            var isStopLossAllowed = _symbolModel.IsGuaranteedStopLossAllowed;
            // Accounts that are not limited-risk get FullAccess regardless of the symbol.
            // Limited-risk accounts get Disabled when guaranteed stop loss is allowed, and None
            // otherwise.
            if (_isLimitedRiskAccountEagerValueSource.Value)
            {
                return isStopLossAllowed ? StopLossState.Disabled : StopLossState.None;
            }
            return StopLossState.FullAccess;
        }

        public override void Dispose()
        {
            _symbolModel.IsGuaranteedStopLossAllowedChanged -= Invalidate;
            _isLimitedRiskAccountEagerValueSource.Invalidated -= Invalidate;
            base.Dispose();
        }
    }
}
