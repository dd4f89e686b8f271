/*
 * Binds one row of a deal's offset list to a hyperlink. The link's text is the row's Id, passed
 * through StringFormatConverter with UniversalStrings.DID0 as the parameter, and a tap runs the
 * row's OpenCommand.
 */
using Android.Runtime;
using Android.Util;
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.TradeApp.History.Offsets;
using Mobile.ViewModels.Converters;
using Java.Lang;
using Exception = System.Exception;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History
{
    public class DealDetailsOffsettedDealViewHolder : BaseRecyclerViewHolder<IDealOffsetViewModel>
    {
        public DealDetailsOffsettedDealViewHolder(View itemView, MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IDealOffsetViewModel>, IDealOffsetViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The hyperlink is looked up in the row view handed to this call, so each recycled row
            // binds its own control.
            var hyperlink = view.FindViewById<HyperlinkView>(Resource.Id.offsettedDealIdHyperlink);
            bindingSet.BindText(hyperlink, v => v.Id, StringFormatConverter.Instance, UniversalStrings.DID0);
            
            bindingSet.BindClick(hyperlink, vm => vm.OpenCommand);
        }
    }
}
