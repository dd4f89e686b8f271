/*
 * Binds the footer row of a positions list to the tab view model. The footer holds one
 * close-positions button whose command, text and visibility all come from the view model. Localize
 * also writes the button text, this time as the localized ClosePositions string followed by an
 * ellipsis.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions
{
    public class PositionsFooterRecyclerViewHolder : BaseRecyclerViewHolder<IPositionsTabViewModel>
	{
		public PositionsFooterRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context) { }

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IPositionsTabViewModel>,IPositionsTabViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			// The three bindings are chained on the same button, and each returns the binding set.
			bindingSet.BindClick(ClosePositionsButton, model => model.ClosePositionsCommand)
				.BindText(ClosePositionsButton, model => model.ClosePositionsCommandText)
				.BindVisibility(ClosePositionsButton, model => model.IsClosePositionsCommandVisible);
		}

		
		protected override void Localize(View view)
		{
			base.Localize(view);

			// This write and the ClosePositionsCommandText binding both set Text, so whichever
			// runs last decides what is shown.
			ClosePositionsButton.Text = LocalizedStrings.MobileStrings.ClosePositions + "...";
		}
		
		private Button ClosePositionsButton => FindViewById<Button>(Resource.Id.close_positions_button);
	}
}
