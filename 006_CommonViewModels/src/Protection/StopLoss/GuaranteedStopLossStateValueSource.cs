/*
 * Works out the guaranteed stop-loss state from three inputs: whether it is allowed, whether the
 * account is limited-risk, and the checked flag. SetGsl stores the flag and invalidates the cached
 * value so it is calculated again.
 */
using Common.Domain.ValueSources;
using Common.ViewModels.Protection.StopLoss;

namespace Common.ViewModels.Protection.StopLoss
{
	public partial class GuaranteedStopLossStateValueSource : ValueSourcePerDependency<GuaranteedStopLossState>, IGuaranteedStopLossStateValueSource
	{
		private readonly bool _isDisabledWithoutGsl;
		private readonly IIsGuaranteedStopLossAllowedValueSource _isGuaranteedStopLossAllowedValueSource;
		private readonly IIsLimitedRiskAccountEagerValueSource _isLimitedRiskAccountEagerValueSource;

		private bool _isGuaranteedStopLossCheckedValue;

		public void SetGsl(bool isGsl)
		{
			_isGuaranteedStopLossCheckedValue = isGsl;
			Invalidate();
		}

		protected override GuaranteedStopLossState CalculateValue()
		{
			// When not allowed, a checked flag gives Disabled rather than None. When allowed, a
			// limited-risk account always gives Disabled.
			if (!_isGuaranteedStopLossAllowedValueSource.Value)
			{
				if (!_isGuaranteedStopLossCheckedValue)
				{
					return GuaranteedStopLossState.None;
				}

				return GuaranteedStopLossState.Disabled;
			}

			if (_isLimitedRiskAccountEagerValueSource.Value)
			{
				return GuaranteedStopLossState.Disabled;
			}

			// Only in isDisabledWithoutGsl mode does an unchecked flag hide the control.
			if (_isDisabledWithoutGsl && !_isGuaranteedStopLossCheckedValue)
			{
				return GuaranteedStopLossState.None;
			}

			return GuaranteedStopLossState.FullAccess;
		}
	}
}
