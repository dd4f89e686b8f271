/*
 * Picks the realized PL caption for the screen hosting the tabs: a general caption on the main
 * tabs and a per-symbol caption on a symbol's overview.
 */
using System;
using System.Globalization;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Tabs;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
	public class ScreenTypeToRealizedTotalPLCaptionTextConverter : MvxValueConverter<TabsViewType, string>
	{
		protected override string Convert(TabsViewType value, Type targetType, object parameter, CultureInfo culture)
		{
			switch (value)
			{
				case TabsViewType.MainTabs:
					return MobileStrings.RealizedPL;

				case TabsViewType.SymbolOverview:
					return MobileStrings.HistoryTab_RealizedPLForSymbol;

				default:
					// Other tab types throw, so a new TabsViewType needs its own caption here
					// before it can use this converter.
					throw new NotSupportedException();
			}
		}

		public static readonly ScreenTypeToRealizedTotalPLCaptionTextConverter Instance = new ScreenTypeToRealizedTotalPLCaptionTextConverter();
	}
}
