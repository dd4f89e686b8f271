/*
 * Draws the footer entry of the watchlist selector, with the header view model as its context. It
 * sets up no bindings of its own. It only overrides Localize to fill its label with the localized
 * CreateWatchlist string. Like the other selector views, it is built only through
 * CreateAndInitialize, which calls Initialize before returning it.
 */
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;
using Android.Views;
using Android.Widget;
using Color = Android.Graphics.Color;
using Android.Content;
using Android.Graphics.Drawables;
using AColor = Android.Graphics.Color;
using System.Drawing;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists
{
    public class WatchlistSelectorFooterView : BaseListItemView<WatchlistSelectorFooterView, IWatchlistHeaderViewModel>
    {
        /// <summary>
        /// The constructor is private, so the footer can only be built through the factory.
        /// </summary>
        private WatchlistSelectorFooterView(
            Context context,
            IMvxLayoutInflaterHolder layoutInflaterHolder,
            object dataContext, 
            ViewGroup parent,
            int templateId)
        : base (context, layoutInflaterHolder, dataContext, parent, templateId)
        {
        }

        public static WatchlistSelectorFooterView CreateAndInitialize(
            Context context,
            IMvxLayoutInflaterHolder layoutInflaterHolder,
            object dataContext,
            ViewGroup parent,
            int templateId)
        {
            var view = new WatchlistSelectorFooterView(context, layoutInflaterHolder, dataContext, parent, templateId);
                
            view.Initialize();

            return view;
        }

        /// <summary>
        /// The label text is set in Localize rather than through a binding, so it does not follow
        /// the view model.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();

            // This is an explicit cast, so it throws if the editPopupTextview view is not a
            // TextView.
            var tv = (TextView) Content.FindViewById(Resource.Id.editPopupTextview);
            tv.Text = MobileStrings.CreateWatchlist;
        }
    }
}
