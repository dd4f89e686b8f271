/*
 * Symbol protection control whose only addition is a take profit header.
 */
using Android.Content;
using Android.Util;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.Base.TakeProfit;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
    public abstract class SymbolTakeProfitControlBase<TView, TViewModel> : SymbolProtectionControl<TView, TViewModel>
        where TView : SymbolTakeProfitControlBase<TView, TViewModel>
        where TViewModel : class, ISymbolTakeProfitViewModel
    {
        /// <summary>
        /// A get-only auto property initialiser reads MobileStrings.TakeProfit once per instance,
        /// when the object is constructed, and keeps that string afterwards.
        /// </summary>
        protected override string Header { get; } = MobileStrings.TakeProfit;

        protected SymbolTakeProfitControlBase(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
