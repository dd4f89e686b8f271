/*
 * Shows a symbol description card with an optional logo image and an expandable HTML description.
 * DescriptionHtml is bound to the card's own Html property, and its setter passes the HTML to the
 * inner HTML text view and then tells the expandable container that the inner view's height has
 * changed. The title is a localized string.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.HtmlTextView;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;
using Strings = Mobile.LocalizedStrings.MobileStrings;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    /// <summary>
    /// Register gives this view the Java class name used when a layout refers to it.
    /// </summary>
    [Register("ctrader.SymbolOverviewSymbolDescriptionCardView")]
    public class SymbolOverviewSymbolDescriptionCardView : BindableView<SymbolOverviewSymbolDescriptionCardView, ISymbolOverviewSymbolDescriptionCardViewModel>
    {
        /// <summary>
        /// The getter reads the text back from the inner HTML view, so the card keeps no copy of
        /// its own.
        /// </summary>
        public string Html
        {
            get => HtmlTextView.Html;
            set
            {
                // The container is notified after the content is replaced, so it works from the
                // new content's height. Skipping the notification leaves it with the old height.
                HtmlTextView.Html = value;
                HtmlTextViewExpandableContainer.OnInnerViewHeightChanged();
            }
        }

        /// <summary>
        /// Only the XML-inflation constructor exists, so this card is created through a layout.
        /// </summary>
        public SymbolOverviewSymbolDescriptionCardView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected override int LayoutId => Resource.Layout.symbol_overview_symbol_description_card_view;

        protected override void CreateBindings(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<SymbolOverviewSymbolDescriptionCardView, ISymbolOverviewSymbolDescriptionCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            // The logo is loaded from bytes, and its visibility follows IsImageVisible. The
            // description goes through the Html setter above, so each update also notifies the
            // container.
            bindingSet.BindImageFromByteArray(SymbolLogoImageView, vm => vm.ImageByteArray).BindVisibility(SymbolLogoImageView, vm => vm.IsImageVisible)
            .BindProperty(this, v=>v.Html, vm=>vm.DescriptionHtml);
        }

        protected override void Localize()
        {
            base.Localize();
            TitleTextView.Text = Strings.SymbolDescription;
        }

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.titleTextView);
        private ImageView SymbolLogoImageView => FindViewById<ImageView>(Resource.Id.symbolLogoImageView);
        /// <summary>
        /// The container and the HTML view are found again on every access, including each time
        /// Html is set.
        /// </summary>
        private ExpandableContainer HtmlTextViewExpandableContainer => FindViewById<ExpandableContainer>(Resource.Id.htmlTextViewExpandableContainer);
        private HtmlTextView HtmlTextView => FindViewById<HtmlTextView>(Resource.Id.htmlTextView);
    }
}
