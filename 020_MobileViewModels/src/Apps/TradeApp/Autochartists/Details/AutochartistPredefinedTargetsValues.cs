/*
 * String constants written as text with three decimals. The number in each name matches a
 * TargetNString property on IExtendedAutochartistViewModel.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Autochartists.Details
{
    public static class AutochartistPredefinedTargetsValues
	{
		public const string Target3 = "0.382";
		public const string Target5 = "0.500";
		public const string Target6 = "0.618";
		public const string Target7 = "0.786";
		public const string Target10 = "1.000";
		public const string Target12 = "1.272";
		public const string Target16 = "1.618";
	}
}
