/*
 * Mirror of the bottom card converter: the card under the chart is Visible only for
 * VisibleUnderChart and Gone for every other value, so a single SymbolSentimentVisibility never
 * shows both cards.
 */
using System;
using System.Globalization;
using Android.Views;
using MvvmCross.Platform.Converters;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;

namespace Mobile.Droid.miriNex.Converters
{
    public class SymbolInfoTopSentimentsCardViewVisibilityConverter : MvxValueConverter<SymbolSentimentVisibility, ViewStates>
    {
        protected override ViewStates Convert(SymbolSentimentVisibility value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == SymbolSentimentVisibility.VisibleUnderChart ? ViewStates.Visible : ViewStates.Gone;
        }
        
        public static SymbolInfoTopSentimentsCardViewVisibilityConverter Instance { get; } = new SymbolInfoTopSentimentsCardViewVisibilityConverter();
    }
}
