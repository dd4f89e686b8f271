/*
 * MvvmCross Android binding context built on the traced base context, with a switch that can turn
 * off handling of data-context changes.
 */
using Android.Content;
using Android.Views;
using MvvmCross.Binding.Bindings;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Services.Performance;

namespace Mobile.Droid.miriNex.MvxConfiguration
{
    public class BindingContext : MvxAndroidBindingContextWithTrace, IBindingContext
    {
        public bool RaiseOnDataContextChange { get; set; } = true;

        public BindingContext(Context droidContext, IMvxLayoutInflaterHolder layoutInflaterHolder, object source = null)
            : base(droidContext, layoutInflaterHolder, source)
        {
        }

        protected override void OnDataContextChange()
        {
            // When the flag is false, the base handler is skipped entirely, so no binding reacts
            // to the new data context; the flag starts as true.
            if (!RaiseOnDataContextChange)
            {
                return;
            }

            // The base override opens its own SystemTrace.Measure scope, so this scope nests
            // around that one.
            using (SystemTrace.Measure())
            {
                base.OnDataContextChange();
            }
        }
    }
}
