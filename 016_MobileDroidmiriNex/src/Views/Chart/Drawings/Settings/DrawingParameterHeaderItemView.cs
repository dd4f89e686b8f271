/*
 * Recycler row that serves as a section header in the drawing settings list, showing only the view
 * model's Name in its title text view.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
    public class DrawingParameterHeaderItemView : BaseRecyclerViewHolder<HeaderDrawingParameterViewModel>
    {
        public DrawingParameterHeaderItemView(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<HeaderDrawingParameterViewModel>, HeaderDrawingParameterViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Found in the row view passed to CreateBindings, after the base bindings are created.
            var textView = view.FindViewById<TextView>(Resource.Id.text_view_title);

            bindingSet.BindText(textView, vm => vm.Name);
        }
    }
}
