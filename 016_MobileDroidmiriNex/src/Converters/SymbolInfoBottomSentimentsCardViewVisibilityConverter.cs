/*
 * Shows the sentiments card placed under quick trade only when the value is
 * VisibleUnderQuickTrade. Every other value, including VisibleUnderChart, gives Gone, so the top
 * and bottom converters never both show their card for one value.
 */
using System;
using System.Globalization;
using Android.Views;
using MvvmCross.Platform.Converters;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;

namespace Mobile.Droid.miriNex.Converters
{
    public class SymbolInfoBottomSentimentsCardViewVisibilityConverter : MvxValueConverter<SymbolSentimentVisibility, ViewStates>
    {
        protected override ViewStates Convert(SymbolSentimentVisibility value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == SymbolSentimentVisibility.VisibleUnderQuickTrade ? ViewStates.Visible : ViewStates.Gone;
        }
        
        public static SymbolInfoBottomSentimentsCardViewVisibilityConverter Instance { get; } = new SymbolInfoBottomSentimentsCardViewVisibilityConverter();
    }
}
