/*
 * Shows four bonus figures (total, active, converted and ratio) on a bindable view, binding each
 * value text to the matching view model property and giving each header a localized label. Unlike
 * the balance page, it adds no "(USD)" suffix and no sign-based colouring, and it inflates the
 * fragment_bonuses layout.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Main.BalanceLine
{
    [Register("ctrader.BonusesPageView")]
    public class BonusesPageView : BindableView<BonusesPageView, IBonusesPageViewModel>
    {
        public BonusesPageView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        { }

        protected override int LayoutId => Resource.Layout.fragment_bonuses;
        /// <summary>
        /// These properties look the view up again on every access, so a header or value view is
        /// only found after the layout has been inflated.
        /// </summary>
        private TextView TotalBonusHeader => FindViewById<TextView>(Resource.Id.fragment_bonus_totalBonus_header_textView);
        private TextView TotalBonusValue => FindViewById<TextView>(Resource.Id.fragment_bonus_totalBonus_value_textView);
        private TextView ActiveBonusHeader => FindViewById<TextView>(Resource.Id.fragment_bonus_activeBonus_header_textView);
        private TextView ActiveBonusValue => FindViewById<TextView>(Resource.Id.fragment_bonus_activeBonus_value_textView);
        private TextView ConvertedHeader => FindViewById<TextView>(Resource.Id.fragment_bonus_converted_header_textView);
        private TextView ConvertedValue => FindViewById<TextView>(Resource.Id.fragment_bonus_converted_value_textView);
        private TextView RatioHeader => FindViewById<TextView>(Resource.Id.fragment_bonus_ratio_header_textView);
        private TextView RatioValue => FindViewById<TextView>(Resource.Id.fragment_bonus_ratio_value_textView);

        /// <summary>
        /// The base bindings are created first, then the four value texts and the culture binding.
        /// Each value is shown exactly as the view model property supplies it, with no converter.
        /// </summary>
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<BonusesPageView, IBonusesPageViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet
                .BindText(TotalBonusValue, vm => vm.TotalBonus)
                .BindText(ActiveBonusValue, vm => vm.ActiveBonus)
                .BindText(ConvertedValue, vm => vm.Converted)
                .BindText(RatioValue, vm => vm.Ratio)
                .BindCurrentCulture(this, vm => vm.CurrentCulture);
        }

        /// <summary>
        /// The headers are plain assignments, so they hold whatever MobileStrings returns at the
        /// moment Localize runs.
        /// </summary>
        protected override void Localize()
        {
            TotalBonusHeader.Text = MobileStrings.TotalBonus;    
            ActiveBonusHeader.Text = MobileStrings.ActiveBonus;   
            ConvertedHeader.Text = MobileStrings.Converted; 
            RatioHeader.Text = MobileStrings.Ratio; 
        }
    }
}
