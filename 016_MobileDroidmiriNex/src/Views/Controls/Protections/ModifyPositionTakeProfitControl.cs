/*
 * Android view for editing a position's take-profit. It takes all of its behaviour from
 * ModifyPositionProtectionControlBase, passing in its own type and view model interface, and
 * supplies a localized title.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.Protections;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
    [Register("ctrader.ModifyPositionTakeProfitControl")]
    public class ModifyPositionTakeProfitControl : ModifyPositionProtectionControlBase<ModifyPositionTakeProfitControl,
        IModifyPositionTakeProfitViewModel>
    {
        /// <summary>
        /// This title is the only thing the class adds on top of its base.
        /// </summary>
        protected override string Title => MobileStrings.TakeProfit;

        public ModifyPositionTakeProfitControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
