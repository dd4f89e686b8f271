/*
 * Makes the guaranteed stop loss state recompute whenever the limited-risk-account source or the
 * allowed source is invalidated. The disabled-without-GSL flag stays fixed from construction. Both
 * handlers are attached here and detached in Dispose ahead of the base cleanup, so neither source
 * keeps calling Invalidate afterwards.
 */
using Common.Domain.ValueSources;

namespace Common.ViewModels.Protection.StopLoss
{
	public partial class GuaranteedStopLossStateValueSource
	{
		/// <summary>
		/// Both sources stay owned by the caller; this one only follows their invalidation.
		/// </summary>
		public GuaranteedStopLossStateValueSource(
			bool isDisabledWithoutGsl,
			IIsLimitedRiskAccountEagerValueSource isLimitedRiskAccountEagerValueSource,
			IIsGuaranteedStopLossAllowedValueSource isGuaranteedStopLossAllowedValueSource)
		{
			_isDisabledWithoutGsl = isDisabledWithoutGsl;
			_isLimitedRiskAccountEagerValueSource = isLimitedRiskAccountEagerValueSource;
			_isGuaranteedStopLossAllowedValueSource = isGuaranteedStopLossAllowedValueSource;

			_isLimitedRiskAccountEagerValueSource.Invalidated += OnSourceInvalidated;
			_isGuaranteedStopLossAllowedValueSource.Invalidated += OnSourceInvalidated;
		}

		/// <summary>
		/// Both sources share this one handler, so an invalidation from either has the same effect.
		/// </summary>
		private void OnSourceInvalidated()
		{
			Invalidate();
		}

		public override void Dispose()
		{
			_isLimitedRiskAccountEagerValueSource.Invalidated -= OnSourceInvalidated;
			_isGuaranteedStopLossAllowedValueSource.Invalidated -= OnSourceInvalidated;
			base.Dispose();
		}
	}
}
