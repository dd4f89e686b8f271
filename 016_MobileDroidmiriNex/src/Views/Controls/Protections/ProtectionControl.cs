/*
 * Generic base that sets the inflated layout to control_pips for the protection controls derived
 * from it. Bindings and localization come from ProtectionControlBase.
 */
using Android.Content;
using Android.Util;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Controls.Base;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
    public abstract class ProtectionControl<TView, TViewModel> : ProtectionControlBase<TView, TViewModel>
        where TView : ProtectionControl<TView, TViewModel>
        where TViewModel : class, IProtectionViewModel
    {
        protected ProtectionControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// The layout resource inflated for these controls, which must contain the ids the base
        /// classes look up.
        /// </summary>
        protected override int LayoutId => Resource.Layout.control_pips;
    }
}
