/*
 * Card-style row holder used by the favorites list. It reuses the ordinary strategy provider card
 * holder and adds one behaviour: its deleted-item overlay shows a remove button.
 */
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List
{
    public class FavoriteStrategyProviderCardItemRecyclerViewHolder : StrategyProviderCardItemRecyclerViewHolder
    {        
        #region Properties

        /// <summary>
        /// Uses the overlay id from the card layout, which differs from the id the list-row holder
        /// looks up.
        /// </summary>
        private StrategyProviderListItemDeletedOverlay DeletedOverlay => FindViewById<StrategyProviderListItemDeletedOverlay>(Resource.Id.StrategyProviderListItemDeletedOverlay);

        #endregion

        #region Constructors

        public FavoriteStrategyProviderCardItemRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) 
            : base(itemView, context)
        {
        }

        #endregion
        
        #region Methods

        /// <summary>
        /// Runs after the base attach logic each time the holder's view is attached. This means a
        /// recycled card shows the remove button again whenever it comes back on screen.
        /// </summary>
        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            
            DeletedOverlay.ShowRemoveButton();
        }
        
        #endregion
    }
}
