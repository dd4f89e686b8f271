/*
 * Immutable pair of an ROI period and its ROI value.
 */
using Mobile.Domain.Copy.Roi;

namespace Mobile.Domain.Copy.StrategyProviders;

public class PeriodTWRoi
{
	public PeriodTWRoi(StrategyRoiPeriod timeFrameRoi, decimal roi)
	{
		TimeFrameRoi = timeFrameRoi;
		Roi = roi;
	}

	public StrategyRoiPeriod TimeFrameRoi { get; }
	public decimal Roi { get; }
}
