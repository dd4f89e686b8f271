/*
 * List-row variant of the favorites holder. It extends the standard strategy provider row holder
 * and, on attach, switches its deleted-item overlay into remove-button mode.
 */
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List
{
    public class FavoriteStrategyProviderListItemRecyclerViewHolder : StrategyProviderListItemRecyclerViewHolder
    {
        #region Properties

        /// <summary>
        /// The overlay is found under the id deletedOverlay, unlike the card holder's id. A row
        /// layout without that id would make the lookup return nothing.
        /// </summary>
        private StrategyProviderListItemDeletedOverlay DeletedOverlay => FindViewById<StrategyProviderListItemDeletedOverlay>(Resource.Id.deletedOverlay);

        #endregion
        
        #region Constructors

        public FavoriteStrategyProviderListItemRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) 
            : base(itemView, context)
        {
        }

        #endregion
        #region Methods

        /// <summary>
        /// Repeats the remove-button setup on every attach, after the base holder has done its own
        /// attach work.
        /// </summary>
        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            
            DeletedOverlay.ShowRemoveButton();
        }
        
        #endregion
    }
}
