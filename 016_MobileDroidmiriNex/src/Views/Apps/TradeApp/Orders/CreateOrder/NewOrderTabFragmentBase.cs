/*
 * The shared part of a new-order tab fragment: a sticky place-order button made of a
 * subclass-supplied layout and two text lines. Clicks go to PlaceOrderCommand, and both text lines
 * enable or disable with that command's executability. A binding turns the view-model's TradeSide
 * into a color through TradeSideToColorConverter and pushes it into PlaceOrderButtonColor. That
 * setter rebuilds the button background each time, so PlaceOrderButton must already resolve when
 * the binding first fires.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.CreateOrder
{
    public abstract class NewOrderTabFragmentBase<TViewModel> : TabFragment<TViewModel> where TViewModel : class, INewOrderTabViewModel
    {
        private Color _placeOrderButtonColor;

        /// <summary>
        /// Subclasses supply the button layout. It is read both by the click binding and by every
        /// color change.
        /// </summary>
        protected abstract ConstraintLayout PlaceOrderButton { get; }

        /// <summary>
        /// The color is the binding target for TradeSide. Setting it stores the value and then
        /// replaces the button's whole background with a freshly built drawable.
        /// </summary>
        [UsedImplicitly]
        public Color PlaceOrderButtonColor
        {
            get => _placeOrderButtonColor;
            [UsedImplicitly]
            set
            {
                _placeOrderButtonColor = value;
                PlaceOrderButton.Background = CreateStateListDrawable();
            }
        }

        /// <summary>
        /// A StateListDrawable uses the first entry whose states match, so the order here matters.
        /// A disabled button shows seventyStrong even while pressed. An enabled, pressed button
        /// shows ninetyStrong, and anything else falls through to the trade-side color.
        /// </summary>
        private StateListDrawable CreateStateListDrawable()
        {
            var stateListDrawable = new StateListDrawable();

            // The negated attribute means "not enabled", so this entry matches only while the
            // button is disabled.
            stateListDrawable.AddState(new[] { -Android.Resource.Attribute.StateEnabled }, new ColorDrawable(Resource.Color.seventyStrong.ColorFromResourceId()));
            stateListDrawable.AddState(new[] { Android.Resource.Attribute.StatePressed }, new ColorDrawable(Resource.Color.ninetyStrong.ColorFromResourceId()));
            // An empty state set matches every state, so this default must come last or it would
            // hide the entries above it.
            stateListDrawable.AddState(new int[] { }, new ColorDrawable(_placeOrderButtonColor));

            return stateListDrawable;
        }

        /// <summary>
        /// This override only delegates to the base.
        /// </summary>
        protected override View CreateView(LayoutInflater inflater)
        {
            return base.CreateView(inflater);
        }

        protected override void CreateBindings(
            View view,
            MvxFluentBindingDescriptionSet<BaseFragment<TViewModel>, TViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The second line gets its text from the description view-model's Value. The first
            // line's text is set once, in Localize, instead of being bound.
            bindingSet
                .BindClickButIgnoreQuickClick(PlaceOrderButton, vm => vm.PlaceOrderCommand)
                .BindEnabilityFromCommandExecutability(StickyButtonFirstLineTextView, vm => vm.PlaceOrderCommand)
                .BindEnabilityFromCommandExecutability(StickyButtonSecondLineTextView, vm => vm.PlaceOrderCommand)
                .BindText(StickyButtonSecondLineTextView, vm => vm.PlaceOrderButtonDescriptionViewModel.Value)
                .BindProperty(this, v => v.PlaceOrderButtonColor, vm => vm.TradeSide, TradeSideToColorConverter.Instance);
        }

        /// <summary>
        /// The first button line gets a fixed localized string here; the second line's text comes
        /// from the binding.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);
            StickyButtonFirstLineTextView.Text = MobileStrings.NewOrdersWindow_PlaceOrder;
        }

        /// <summary>
        /// These lookups go through the fragment's View, so they only work once that view has been
        /// created.
        /// </summary>
        private TextView StickyButtonFirstLineTextView => View.FindViewById<TextView>(Resource.Id.StickyButtonFirstLineTextView);

        private TextView StickyButtonSecondLineTextView => View.FindViewById<TextView>(Resource.Id.StickyButtonSecondLineTextView);
    }
}
