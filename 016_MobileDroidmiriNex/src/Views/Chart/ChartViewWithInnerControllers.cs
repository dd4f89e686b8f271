/*
 * Before inflation, the view subscribes to its binding context's data-context changes. On each
 * change it disposes the subclass's controllers and then asks it to create new ones for the new
 * data context. Disposal also runs on detach from the window. Derived views inflate with high
 * priority and turn off hiding the keyboard on touch.
 */
using System;
using Android.Content;
using Android.Util;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;

namespace Mobile.Droid.miriNex.Views.Chart
{
    /// <summary>
    /// The controllers of such views are initialized later than their viewModels.
    /// This class allows easy control of timing for their correct initialization and disposal.
    /// </summary>
    public abstract class ChartViewWithInnerControllers<TView, TViewModel> : BindableView<TView, TViewModel>
        where TView : BindableView<TView, TViewModel>
        where TViewModel : class
    {
        protected abstract void CreateControllersIfPossible(TViewModel newViewModel);
        protected abstract void DisposeControllersIfNeeded();

        protected ChartViewWithInnerControllers(Context context) : base(context) { }

        protected ChartViewWithInnerControllers(Context context, IAttributeSet attributeSet) : base(context, attributeSet) { }

        public override InflatePriority InflatePriority => InflatePriority.High;
        protected override bool HasHideKeyboardOnTouchIfNotFocusedBehavior => false;

        protected override void OnBeforeInflate()
        {
            // Subscribing before inflation means a data context set afterwards already triggers
            // controller creation.
            BindingContext.DataContextChanged += OnDataContextChanged;
        }

        private void OnDataContextChanged(object sender, EventArgs e)
        {
            // Dispose runs before create, so a subclass can reuse one field for the controller and
            // never holds two at once.
            DisposeControllersIfNeeded();
            CreateControllersIfPossible(DataContext);
        }

        protected override void OnLayoutDetachedFromWindow()
        {
            DisposeControllersIfNeeded();
            base.OnLayoutDetachedFromWindow();
        }
    }
}
