/*
 * Binds one trading-interval row in a recycler list: start and end day names, start and end times,
 * and a comment. All five text views also take their typeface from IsBoldFontInterval and their
 * text colour from IsIndicatedInterval, so a highlighted interval is styled across the whole row.
 */
using Android.Views;
using Android.Widget;
using Common.ViewModels.SymbolInfo;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Converters;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    public class SymbolInfoTradingIntervalItemViewHolderCreator : BaseRecyclerViewHolder<ISymbolTradingIntervalViewModel>
    {
        public SymbolInfoTradingIntervalItemViewHolderCreator(View itemView, IMvxAndroidBindingContext context) : base(itemView, context) { }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ISymbolTradingIntervalViewModel>, ISymbolTradingIntervalViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The five views are looked up once and reused for the text bindings and the style
            // bindings below.
            var fromDayOfWeek = view.FindViewById<TextView>(Resource.Id.fromDayOfWeekTextView);
            var from = view.FindViewById<TextView>(Resource.Id.fromTextView);
            var toDayOfWeek = view.FindViewById<TextView>(Resource.Id.toDayOfWeekTextView);
            var to = view.FindViewById<TextView>(Resource.Id.toTextView);
            var commentTextView = view.FindViewById<TextView>(Resource.Id.commentTextView);
            
            bindingSet.BindText(fromDayOfWeek, model => model.DayOfWeekFrom, DayOfWeekConverter.Instance)
                .BindText(from, model => model.TimeSpanFrom, StringFormatConverter.Instance, @"{0:hh\:mm\:ss}")
                .BindText(toDayOfWeek, model => model.DayOfWeekTo, DayOfWeekConverter.Instance)
                .BindText(to, model => model.TimeSpanTo, StringFormatConverter.Instance, @"{0:hh\:mm\:ss}")
                .BindText(commentTextView, viewModel => viewModel.Comment);
            
            // The same style pair is applied to each text view, so the whole row changes together
            // when the interval flags change.
            BindTypefaceAndColor(bindingSet, fromDayOfWeek);
            BindTypefaceAndColor(bindingSet, from);
            BindTypefaceAndColor(bindingSet, toDayOfWeek);
            BindTypefaceAndColor(bindingSet, to);
            BindTypefaceAndColor(bindingSet, commentTextView);
        }

        /// <summary>
        /// Adds two bindings for one text view. The typeface comes from IsBoldFontInterval through
        /// a bool-to-typeface converter, and the colour resource comes from IsIndicatedInterval
        /// through a bool-to-colour converter.
        /// </summary>
        private static void BindTypefaceAndColor(MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ISymbolTradingIntervalViewModel>, ISymbolTradingIntervalViewModel> bindingSet, TextView view)
        {
            bindingSet.Bind(view).For(textView => textView.Typeface).To(vm => vm.IsBoldFontInterval).WithConversion(BoolToBoldOrNormalTypefaceConverter.Instance);
            bindingSet.BindTextColorResourceId(view, vm => vm.IsIndicatedInterval, BoolToIndicatedColorConverter.Instance);
        }
    }
}
