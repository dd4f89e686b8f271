/*
 * Binds one expandable indicator row: the indicator name, its parameter summary, a remove action
 * and an expand toggle whose icon and opacity both follow IsExpanded.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.IndicatorList;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators
{
    public class IndicatorRecyclerViewHolder : BaseRecyclerViewHolder<IIndicatorItemViewModel>
    {
        public IndicatorRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        /// <summary>
        /// The base bindings are added first, and the row's own bindings are then chained onto the
        /// same set.
        /// </summary>
        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IIndicatorItemViewModel>, IIndicatorItemViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Parameters drives both the text and the visibility of the same TextView. IsExpanded
            // feeds two bindings on ExpandImageView: one chooses the drawable and the other sets
            // Alpha through IsExpandedToOpacityConverter.
            bindingSet.BindText(NameTextView, vm => vm.Name)
                .BindText(ParametersTextView, vm => vm.Parameters)
                .BindVisibility(ParametersTextView, vm => vm.Parameters, NullToGoneNotNullToVisibleConverter.Instance)
                .BindClick(RemoveIndicatorView, vm => vm.RemoveCommand)
                .BindClick(ClickableView, vm => vm.ToggleIsExpandedCommand)
                .BindDrawableId(ExpandImageView, vm => vm.IsExpanded, IsExpandedToImageIdConverter.Instance)
                .Bind(ExpandImageView).For(v => v.Alpha).To(vm => vm.IsExpanded)
                .WithConversion(IsExpandedToOpacityConverter.Instance);
        }

        /// <summary>
        /// Each property looks its view up again on every access. The ids must exist in
        /// item_chart_create_indicator_category, the layout the selector pairs with this holder.
        /// </summary>
        private TextView NameTextView => FindViewById<TextView>(Resource.Id.name);

        private TextView ParametersTextView => FindViewById<TextView>(Resource.Id.parameters);

        private View RemoveIndicatorView => FindViewById<View>(Resource.Id.removeIndicator);

        private ImageView ExpandImageView => FindViewById<ImageView>(Resource.Id.imgViewExpand);

        private View ClickableView => FindViewById<View>(Resource.Id.lyExpenedAction);
    }
}
