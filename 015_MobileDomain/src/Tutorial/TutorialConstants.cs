/*
 * Holds fixed tutorial values: the position label, progress-bar increments, per-step values, a
 * tab-switch timer in seconds, and a one-minute chart period.
 */
namespace Mobile.Domain.Tutorial
{
	using Common.Domain.ChartFrames;
	using Common.Domain.TrendBars;

	public static class TutorialConstants
	{
		public const string TutorialPositionLabel = "Tutorial";

		public const int AbsoluteProgressBarValueIncreaseForActionableScreen = 15;

		public const int AbsoluteProgressBarValueIncreaseForNextTap = 3;

		/// <summary>
		/// Each value is 100 divided by the step count and truncated, so 100/3 gives 33.
		/// </summary>
		public const int OneStepLeft = 100;
		public const int TwoStepLeft = 50;
		public const int ThreeStepLeft = 33;
		public const int FourStepLeft = 25;

		public const int MoveToPositionTabTimerInSeconds = 8;

		public static ChartFramePeriod ChartFramePeriodForTutorial
		{
			get { return ChartFramePeriod.FromTimeFrame(TimeFrame.Minute); }
		}
	}
}
