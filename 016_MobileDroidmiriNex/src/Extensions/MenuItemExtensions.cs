/*
 * Maps app kinds to bottom navigation menu visuals. Ten kinds have an icon drawable, and five of
 * them have a menu item id; MenuItemIdToAppKind turns those ids back into kinds. A kind or id that
 * no switch case covers throws, so a new AppKind value needs a case in each switch that should
 * handle it.
 */
using Android.Views;
using Mobile.Domain.Services.App;

namespace Mobile.Droid.miriNex.Extensions
{
	public static class MenuItemExtensions
	{
		/// <summary>
		/// Sets the item's icon for the given kind. Icons cover more kinds than the menu ids below,
		/// so Algos gets an icon here but ToMenuItemId(Algos) throws.
		/// </summary>
		public static void SetMenuItemIcon(this IMenuItem menuItem, AppKind appKind)
		{
			switch (appKind)
			{
				case AppKind.Trade:
					menuItem.SetIcon(Resource.Drawable.Trending_up);
					break;
				case AppKind.Copy:
					menuItem.SetIcon(Resource.Drawable.icon_copy_trade);
					break;
				case AppKind.Chat:
					menuItem.SetIcon(Resource.Drawable.icon_chat_zero);
					break;
				case AppKind.Blotter:
					menuItem.SetIcon(Resource.Drawable.icon_digest);
					break;
				case AppKind.FundsManagement:
					menuItem.SetIcon(Resource.Drawable.History_Deposit);
					break;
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
					// A kind with no case, including an integer cast to AppKind outside its
					// defined values, throws here and the icon is not set.
					throw new System.ArgumentException(appKind.ToString());
			}
		}

		/// <summary>
		/// Id of the bottom navigation item of an app kind; MenuItemIdToAppKind maps it back.
		/// </summary>
		public static int ToMenuItemId(this AppKind appKind)
		{
			switch (appKind)
			{
				case AppKind.Trade:
					return Resource.Id.TradeAppMenuItem;
				case AppKind.Copy:
					return Resource.Id.CopyAppMenuItem;
				case AppKind.Chat:
					return Resource.Id.ChatAppMenuItem;
				case AppKind.Blotter:
					return Resource.Id.BlotterAppMenuItem;
				case AppKind.FundsManagement:
					return Resource.Id.DepositAppMenuItem;
				default:
					// Only the five kinds that have bottom navigation items get ids, and any other
					// kind throws.
					throw new System.ArgumentOutOfRangeException(nameof(appKind), appKind, null);
			}
		}

		/// <summary>
		/// Inverse of ToMenuItemId: for each of its five kinds,
		/// MenuItemIdToAppKind(ToMenuItemId(kind)) returns the same kind, and any other integer
		/// throws.
		/// </summary>
		public static AppKind MenuItemIdToAppKind(this int menuItemId)
		{
			switch (menuItemId)
			{
				case Resource.Id.TradeAppMenuItem:
					return AppKind.Trade;
				case Resource.Id.CopyAppMenuItem:
					return AppKind.Copy;
				case Resource.Id.ChatAppMenuItem:
					return AppKind.Chat;
				case Resource.Id.BlotterAppMenuItem:
					return AppKind.Blotter;
				case Resource.Id.DepositAppMenuItem:
					return AppKind.FundsManagement;
				default:
					throw new System.ArgumentOutOfRangeException(nameof(menuItemId), menuItemId, null);
			}
		}
	}
}
