/*
 * Carries the flag that tells the options page whether to include the position and order toggles.
 */
namespace Mobile.ViewModels.Chart.Options
{
	public class ChartOptionListViewModelParameter
	{
		public ChartOptionListViewModelParameter()
		{
		}

		public ChartOptionListViewModelParameter(bool showPositionAndOrderOptions)
		{
			ShowPositionAndOrderOptions = showPositionAndOrderOptions;
		}

		public bool ShowPositionAndOrderOptions { get; set; }
	}
}
