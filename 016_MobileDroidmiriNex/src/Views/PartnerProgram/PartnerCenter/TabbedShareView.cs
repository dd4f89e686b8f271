/*
 * A full-screen tabbed fragment for the partner center view model; its one change to the base is a
 * scrollable toolbar.
 */
using Android.Graphics;
using Android.Widget;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.PartnerProgram.PartnerCenter;

namespace Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter
{
    public class TabbedShareView : BaseFullScreenTabbedFragment<PartnerCenterViewModel>
    {
        protected override bool IsToolBarScrollable => true;
    }
}
