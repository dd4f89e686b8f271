/*
 * Builds stop-loss state sources that share the injected limited-risk account source, while each
 * takes its own allowed source. The two creation methods differ only in the isDisabledWithoutGsl
 * flag.
 */
using Common.Domain.ValueSources;
using Common.ViewModels.Protection.StopLoss;
using Core.Container.Attributes;

namespace Common.ViewModels.Protection.StopLoss
{
	[Export(InstanceKind.Single, typeof(IGuaranteedStopLossStateValueSourceFactory))]
	public class GuaranteedStopLossStateValueSourceFactory : IGuaranteedStopLossStateValueSourceFactory
	{
		private readonly IIsLimitedRiskAccountEagerValueSource _isLimitedRiskAccountEagerValueSource;

		public GuaranteedStopLossStateValueSourceFactory(IIsLimitedRiskAccountEagerValueSource isLimitedRiskAccountEagerValueSource)
		{
			_isLimitedRiskAccountEagerValueSource = isLimitedRiskAccountEagerValueSource;
		}

		/// <summary>
		/// With the flag false, an allowed, non-limited-risk account gives FullAccess even while
		/// the stop loss is unchecked.
		/// </summary>
		public IGuaranteedStopLossStateValueSource Create(IIsGuaranteedStopLossAllowedValueSource isGuaranteedStopLossAllowedValueSource)
		{
			return new GuaranteedStopLossStateValueSource(
				isDisabledWithoutGsl: false,
				isLimitedRiskAccountEagerValueSource: _isLimitedRiskAccountEagerValueSource,
				isGuaranteedStopLossAllowedValueSource: isGuaranteedStopLossAllowedValueSource);
		}

		/// <summary>
		/// With the flag true, that same case gives None until SetGsl(true) is called, and
		/// FullAccess after it.
		/// </summary>
		public IGuaranteedStopLossStateValueSource CreateForModifyPosition(IIsGuaranteedStopLossAllowedValueSource isGuaranteedStopLossAllowedValueSource)
		{
			return new GuaranteedStopLossStateValueSource(
				isDisabledWithoutGsl: true,
				isLimitedRiskAccountEagerValueSource: _isLimitedRiskAccountEagerValueSource,
				isGuaranteedStopLossAllowedValueSource: isGuaranteedStopLossAllowedValueSource);
		}
	}
}
