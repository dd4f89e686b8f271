/*
 * Draws the watchlist that is currently selected in the closed selector. Its one binding puts the
 * watchlist's Name into valueTextView, the same view id the dropdown entries use. The constructor
 * is private, and CreateAndInitialize builds the view and runs Initialize before returning it. The
 * header holder hands this factory to the spinner adapter for the selected item.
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
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists
{
    public class WatchlistSelectorSelectedItemView : BaseListItemView<WatchlistSelectorSelectedItemView, IWatchlistViewModel>
    {
        /// <summary>
        /// The constructor is private, so the view can only be built through the factory.
        /// </summary>
        private WatchlistSelectorSelectedItemView(
            Context context,
            IMvxLayoutInflaterHolder inflaterHolder,
            object dataContext, 
            ViewGroup parent,
            int templateId)
        : base (context, inflaterHolder, dataContext, parent, templateId)
        {
        }

        public static WatchlistSelectorSelectedItemView CreateAndInitialize(
            Context context,
            IMvxLayoutInflaterHolder layoutInflaterHolder,
            object dataContext,
            ViewGroup parent,
            int templateId)
        {
            var view = new WatchlistSelectorSelectedItemView(context, layoutInflaterHolder, dataContext, parent, templateId);
                
            view.Initialize();

            return view;
        }

        /// <summary>
        /// The base bindings are created first, and then the Name binding is added.
        /// </summary>
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<WatchlistSelectorSelectedItemView, IWatchlistViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            
            bindingSet
                .BindText(Content.FindViewById<TextView>(Resource.Id.valueTextView), vm => vm.Name);
        }
    }
}
