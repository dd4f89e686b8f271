/*
 * Supplies a vertical LinearLayout as the items panel. The registered nongeneric variant builds
 * each item's view through a factory given to SetViewFactory, which should be set before
 * ItemsSource is bound, because views are created when the source is assigned.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public abstract class VerticalItemsControl<TViewModel> : ItemsControl<TViewModel>
    {
        protected VerticalItemsControl(Context context, IAttributeSet attrs) : base(context, attrs)
        { }

        protected override ViewGroup CreateItemsPanel()
        {
            return new LinearLayout(Context) {Orientation = Orientation.Vertical};
        }
    }

    [Register("ctrader." + nameof(VerticalItemsControl))]
    public class VerticalItemsControl : VerticalItemsControl<object>
    {
        /// <summary>
        /// Receives the item and the control's Context, and returns that item's view.
        /// </summary>
        private Func<object, Context, View> _viewModelToView;

        public VerticalItemsControl(Context context, IAttributeSet attrs) : base(context, attrs)
        { }

        public void SetViewFactory(Func<object, Context, View> viewModelToView)
        {
            _viewModelToView = viewModelToView;
        }

        /// <summary>
        /// Returns null while no factory has been set or the control has no Context. Otherwise the
        /// factory's result is returned as is.
        /// </summary>
        protected override View CreateViewByViewModel(object viewModel)
        {
            if (_viewModelToView is null)
            {
                return null;
            }

            var context = Context;
            if (context is null)
            {
                return null;
            }

            return _viewModelToView(viewModel, context);
        }
    }
}
