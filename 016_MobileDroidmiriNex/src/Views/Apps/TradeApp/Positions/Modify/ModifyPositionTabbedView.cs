/*
 * Hosts the position-modification tabs in a full-screen tabbed fragment whose toolbar is marked as
 * not scrollable.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.Modify
{
	public class ModifyPositionTabbedView : BaseFullScreenTabbedFragment<ModifyPositionTabbedViewModel>
	{
		protected override bool IsToolBarScrollable => false;
	}
}
