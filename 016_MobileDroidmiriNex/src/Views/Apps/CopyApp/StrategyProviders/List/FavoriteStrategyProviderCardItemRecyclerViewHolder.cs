using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List
{
    public class FavoriteStrategyProviderCardItemRecyclerViewHolder : StrategyProviderCardItemRecyclerViewHolder
    {        
        #region Properties

        /// <summary>
        /// The overlay is found by a raw numeric id instead of a Resource.Id constant, so it will
        /// not follow the id if resources are regenerated.
        /// </summary>
        private StrategyProviderListItemDeletedOverlay DeletedOverlay => FindViewById<StrategyProviderListItemDeletedOverlay>(2131232750);

        #endregion

        #region Constructors

        public FavoriteStrategyProviderCardItemRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) 
            : base(itemView, context)
        {
        }

        #endregion
        
        #region Methods

        /// <summary>
        /// The remove button is shown each time the holder is attached, so a recycled holder shows
        /// it again whatever state it was left in.
        /// </summary>
        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            
            DeletedOverlay.ShowRemoveButton();
        }
        
        #endregion
    }
}
