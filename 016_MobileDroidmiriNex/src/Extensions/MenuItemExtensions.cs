using Android.Views;
using Mobile.Domain.Services.App;

namespace Mobile.Droid.miriNex.Extensions
{
	public static class MenuItemExtensions
	{
		/// <summary>
		/// Maps each app kind to its menu icon. Only the five listed kinds are handled; any other
		/// value throws ArgumentException carrying the value's name.
		/// </summary>
		public static void SetMenuItemIcon(this IMenuItem menuItem, AppKind appKind)
		{
			switch (appKind)
			{
				case AppKind.Algos:
					menuItem.SetIcon(Resource.Drawable.OpenAlgoStoreIcon);
					break;
				case AppKind.Bots:
					menuItem.SetIcon(Resource.Drawable.OpenMyBotsIcon);
					break;
				case AppKind.Indicators:
					menuItem.SetIcon(Resource.Drawable.OpenIndicatorsIcon);
					break;
				case AppKind.MetaQuotes:
					menuItem.SetIcon(Resource.Drawable.OpenMetaQuotesIcon);
					break;
				case AppKind.WallStreetBot:
					menuItem.SetIcon(Resource.Drawable.OpenWallStreetBotIcon);
					break;
				default:
					throw new System.ArgumentException(appKind.ToString());
			}
		}
	}
}
