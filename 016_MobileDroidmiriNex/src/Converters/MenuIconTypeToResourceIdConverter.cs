/*
 * Binding converter that maps a nullable menu icon type to a drawable resource id through a fixed
 * lookup table, returning null for no icon and throwing for a type the table lacks.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Mobile.ViewModels.Navigation;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class MenuIconTypeToResourceIdConverter : MvxValueConverter<MenuIconType?, int?>
    {
        public static readonly MenuIconTypeToResourceIdConverter Instance = new MenuIconTypeToResourceIdConverter();

        /// <summary>
        /// The table is built once at type initialisation. The collection initializer calls Add, so
        /// listing a key twice would throw when the type is first used. Some drawables are shared:
        /// Profile and account both use icon_account, Tutorial and help use icon_help,
        /// BecomeProvider and copyManage use icon_copy_manage, and ChangeLeverage and
        /// accountStatistics use icon_account_statistics.
        /// </summary>
        private static readonly Dictionary<MenuIconType, int> _imageResourceIdByMenuIconType = new Dictionary<MenuIconType, int>
        {
            {MenuIconType.CreateOrder, Resource.Drawable.Add},
            {MenuIconType.CreateAlert, Resource.Drawable.Info},
            {MenuIconType.Search, Resource.Drawable.ic_search_png},
            {MenuIconType.Settings, Resource.Drawable.Settings},
            {MenuIconType.Chat, Resource.Drawable.icon_chat_zero},
            {MenuIconType.Profile, Resource.Drawable.icon_account},
            {MenuIconType.BecomeProvider, Resource.Drawable.icon_copy_manage},
            {MenuIconType.Deposit, Resource.Drawable.History_Deposit},
            {MenuIconType.Withdrawal, Resource.Drawable.Bt_close_bold},
            {MenuIconType.ChangeLeverage, Resource.Drawable.icon_account_statistics},
            {MenuIconType.Share, Resource.Drawable.ic_socialnetworks_menu},
            {MenuIconType.Tutorial, Resource.Drawable.icon_help},
            {MenuIconType.SignOut, Resource.Drawable.ic_exit},
            {MenuIconType.about, Resource.Drawable.icon_about},
            {MenuIconType.account, Resource.Drawable.icon_account},
            {MenuIconType.accountList, Resource.Drawable.icon_multi_account_list},
            {MenuIconType.accountStatistics, Resource.Drawable.icon_account_statistics},
            {MenuIconType.copy, Resource.Drawable.icon_copy_trade},
            {MenuIconType.copyManage, Resource.Drawable.icon_copy_manage},
            {MenuIconType.copyMonitoring, Resource.Drawable.icon_copy_monitoring},
            {MenuIconType.close, Resource.Drawable.icon_close},
            {MenuIconType.digest, Resource.Drawable.icon_digest},
            {MenuIconType.editWatchList, Resource.Drawable.icon_edit_watchlist},
            {MenuIconType.help, Resource.Drawable.icon_help},
            {MenuIconType.manageAccounts, Resource.Drawable.icon_manage_accounts},
            {MenuIconType.security, Resource.Drawable.icon_security},
        };

        /// <summary>
        /// The target type, parameter and culture are ignored, and the call forwards to the static
        /// lookup.
        /// </summary>
        protected override int? Convert(MenuIconType? menuIconType, Type targetType, object parameter, CultureInfo culture)
        {
            return Convert(menuIconType);
        }

        /// <summary>
        /// Null means no icon and returns null. A listed type returns its drawable id, e.g. SignOut
        /// gives ic_exit.
        /// </summary>
        private static int? Convert(MenuIconType? menuIconType)
        {
            if (!menuIconType.HasValue)
                return null;

            // Checking ContainsKey first means a type without an entry reaches the
            // ArgumentOutOfRangeException below, not a KeyNotFoundException from the indexer.
            if (_imageResourceIdByMenuIconType.ContainsKey(menuIconType.Value))
                return _imageResourceIdByMenuIconType[menuIconType.Value];

            // Any MenuIconType member not in the table throws here, so a new menu icon type needs
            // an entry in the table before it can be bound.
            throw new ArgumentOutOfRangeException(nameof(menuIconType), menuIconType, null);
        }
    }
}
