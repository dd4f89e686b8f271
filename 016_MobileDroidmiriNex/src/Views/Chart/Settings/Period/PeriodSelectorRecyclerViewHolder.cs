/*
 * Binds one period selector row to its item view model. The text, the selected state of the row
 * container and the filled or empty star icon all follow the view model. Taps on the text run
 * ApplyCommand, while taps on the separate favourite area run ToggleIsFavoriteCommand.
 */
using Android.Views;
using AndroidX.ConstraintLayout.Widget;
using Mobile.ViewModels.Chart.Settings.Period;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using System.Linq.Expressions;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Chart.Settings.Period
{
    public class PeriodSelectorRecyclerViewHolder : BaseRecyclerViewHolder<IPeriodSelectorItemViewModel>
    {
        public PeriodSelectorRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IPeriodSelectorItemViewModel>, IPeriodSelectorItemViewModel> bindingSet)
        {
            // Keeps the base bindings and adds these to the same binding set.
            base.CreateBindings(view, bindingSet);

            bindingSet.BindText(TextView, vm => vm.Text)
                .BindProperty(ConstraintLayout, v => v.Selected, vm => vm.IsSelected)
                .BindDrawableId(StarImage, vm => vm.IsFavorite, value => value ? Resource.Drawable.ic_star_filled : Resource.Drawable.ic_star_empty)
                .BindClick(FavoriteClickableArea, vm => vm.ToggleIsFavoriteCommand);
            bindingSet.BindClick(TextView, vm => vm.ApplyCommand);
        }

        /// <summary>
        /// Each of these properties calls FindViewById with its resource id on every access.
        /// </summary>
        private ConstraintLayout ConstraintLayout =>FindViewById<ConstraintLayout>(Resource.Id.PeriodSelectorItem_ConstraintLayout);
        private Android.Widget.TextView TextView => FindViewById<Android.Widget.TextView>(Resource.Id.PeriodSelectorItem_TextView);
        private Android.Widget.ImageView StarImage => FindViewById<Android.Widget.ImageView>(Resource.Id.PeriodSelectorItem_StarImageView);
        private View FavoriteClickableArea => FindViewById<View>(Resource.Id.PeriodSelectorItem_ClickableArea);
    }
}
