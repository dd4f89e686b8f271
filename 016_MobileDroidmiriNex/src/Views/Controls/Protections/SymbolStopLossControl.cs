/*
 * Registers a stop-loss control under a Java name so layouts can inflate it. Its behaviour comes
 * from SymbolStopLossControlBase, with ISymbolStopLossViewModel as its view model and a high
 * inflate priority.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Controls.Base.StopLoss;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
    [Register("mobile.droid.ctrader.views.controls." + nameof(SymbolStopLossControl))]
    public class SymbolStopLossControl : SymbolStopLossControlBase<SymbolStopLossControl, ISymbolStopLossViewModel>
    {
        public override InflatePriority InflatePriority => InflatePriority.High;

        public SymbolStopLossControl(Context context, IAttributeSet attrs) : base(context, attrs) {}
    }
}
