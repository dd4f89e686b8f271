/*
 * Compound view that shows a symbol's status message. It inflates its own layout and binds one
 * text view to the view model's Message. The fragment that hosts it binds its visibility and sets
 * its data context.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview
{
    /// <summary>
    /// Register exposes the class to Java under this name, so layout XML can refer to it by that
    /// name.
    /// </summary>
    [Register("mirinex.SymbolStatusMessageView")]
    public class SymbolStatusMessageView : BindableView<SymbolStatusMessageView, ISymbolStatusMessageViewModel>
    {
        public SymbolStatusMessageView([NotNull] Context context) : base(context)
        {
        }

        /// <summary>
        /// Android calls this constructor when it inflates the view from layout XML, passing the
        /// XML attributes.
        /// </summary>
        public SymbolStatusMessageView([NotNull] Context context, [CanBeNull] IAttributeSet attributeSet) :
            base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.symbol_status_message_view;

        protected override void CreateBindings(
            MvxFluentBindingDescriptionSet<SymbolStatusMessageView, ISymbolStatusMessageViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet
                .BindText(StatusMessageTextView, vm => vm.Message);
        }
        
        /// <summary>
        /// This is looked up inside the view's own inflated layout on each access.
        /// </summary>
        private TextView StatusMessageTextView => FindViewById<TextView>(Resource.Id.symbol_status_message_text_view);
    }
}
