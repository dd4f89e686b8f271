/*
 * Chart gesture thresholds in dp: the minimum distance for a scale, and the minimum distance and
 * velocity for a fling. It also sets the longest fling animation time and the velocity at which
 * that time is reached.
 */
namespace Mobile.Droid.miriNex.Views.Chart
{
	public static class DroidChartConstants
	{
		public const float MinDpDifferenceForScale = 100f;

		public const int MinXDpDifferenceForFling = 80;

		public const int MinXDpVelocityForFling = 300;

		public const int MaxFlingAnimationTimeMilliseconds = 1000;

		public const int FlingVelocityDpForMaxFlingAnimationTime = 500;
	}
}
