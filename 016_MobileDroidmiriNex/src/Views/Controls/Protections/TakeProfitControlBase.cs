/*
 * Take profit header on the general ProtectionControl base, which takes any IProtectionViewModel
 * rather than a symbol view model.
 */
using Android.Content;
using Android.Util;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.Base;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
    public abstract class TakeProfitControlBase<TView, TViewModel> : ProtectionControl<TView, TViewModel>
        where TView : TakeProfitControlBase<TView, TViewModel>
        where TViewModel : class, IProtectionViewModel
    {
        /// <summary>
        /// Read once per instance when the object is constructed, like the symbol take profit
        /// header.
        /// </summary>
        protected override string Header { get; } = MobileStrings.TakeProfit;

        protected TakeProfitControlBase(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
