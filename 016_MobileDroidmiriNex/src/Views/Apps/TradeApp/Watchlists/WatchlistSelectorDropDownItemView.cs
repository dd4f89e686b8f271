/*
 * Draws one watchlist entry in the selector's dropdown. The constructor is private, so views are
 * built only through CreateAndInitialize, the factory that the header holder passes to the spinner
 * adapter. Each entry shows the watchlist's Name. Its delete button is shown according to
 * IsRemovable and runs RemoveWatchlistCommand. A long press anywhere on the entry runs
 * EditWatchlistCommand.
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
    public class WatchlistSelectorDropDownItemView : BaseListItemView<WatchlistSelectorDropDownItemView, IWatchlistViewModel>
    {
        /// <summary>
        /// The constructor is private, which forces callers through the factory and guarantees that
        /// Initialize has run.
        /// </summary>
        private WatchlistSelectorDropDownItemView(
            Context context,
            IMvxLayoutInflaterHolder layoutInflaterHolder,
            object dataContext, 
            ViewGroup parent,
            int templateId)
        : base (context, layoutInflaterHolder, dataContext, parent, templateId)
        {
        }

        public static WatchlistSelectorDropDownItemView CreateAndInitialize(
            Context context,
            IMvxLayoutInflaterHolder layoutInflaterHolder,
            object dataContext,
            ViewGroup parent,
            int templateId)
        {
            var view = new WatchlistSelectorDropDownItemView(context, layoutInflaterHolder, dataContext, parent, templateId);
                
            // Initialize runs before the view is returned, so callers get a fully set-up view.
            view.Initialize();

            return view;
        }
        

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<WatchlistSelectorDropDownItemView, IWatchlistViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            
            // The same button is used both for the visibility binding and for the click binding.
            var closeButton = Content.FindViewById(Resource.Id.deletePopupButton);
            
            // The long press is bound to the whole Content view rather than to one child.
            bindingSet
                .BindText(Content.FindViewById<TextView>(Resource.Id.valueTextView), vm => vm.Name)
                .BindVisibility(closeButton, vm => vm.IsRemovable)
                .BindClick(closeButton, vm => vm.RemoveWatchlistCommand)
                .BindLongClick(Content, vm => vm.EditWatchlistCommand);
        }
    }
}
