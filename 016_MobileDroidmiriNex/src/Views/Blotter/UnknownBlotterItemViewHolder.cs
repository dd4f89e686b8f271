/*
 * Shows a blotter item whose event type is not recognized. It binds the raw ProtocolEventType into
 * a formatted title and binds the item time. It also sets a fixed disclaimer text. It builds on
 * BaseRecyclerViewHolder, whose CreateBindings and Localize overrides receive the item view.
 */
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Blotter.Items.Unknown;
using Mobile.ViewModels.Converters;
using global::Android.Views;

namespace Mobile.Droid.miriNex.Views.Blotter
{
    /// <summary>
    /// Represents the view holder of the unknown blotter item.
    /// </summary>
    public class UnknownBlotterItemViewHolder : BaseRecyclerViewHolder<IUnknownBlotterItemViewModel>
    {
        /// <summary>
        /// Initializes a new instance of a <see cref="UnknownBlotterItemViewHolder"/>.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="context">The context.</param>
        public UnknownBlotterItemViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
        {
        }

        /// <inheritdoc />
        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IUnknownBlotterItemViewModel>, IUnknownBlotterItemViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The title passes the protocol event type through StringFormatConverter, with a
            // format whose {0} placeholder receives that value.
            bindingSet
                .BindText(TitleTextView, x => x.ProtocolEventType, StringFormatConverter.Instance, "Unknown event type: {0}")
                .BindText(TimeTextView, x => x.TimeViewModel.Value);
        }

        /// <inheritdoc />
        protected override void Localize(View view)
        {
            base.Localize(view);

            // This disclaimer is a literal English string, not taken from MobileStrings like other
            // captions.
            DisclaimerTextView.Text = "Unknown cards are shown in test tools mode only";
        }

        /// <summary>
        /// Each of these properties repeats its lookup on every access.
        /// </summary>
        private TextView DisclaimerTextView => this.FindViewById<TextView>(Resource.Id.disclaimerTextView);

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.titleTextView);

        private TextView TimeTextView => FindViewById<TextView>(Resource.Id.timeTextView);
    }
}
