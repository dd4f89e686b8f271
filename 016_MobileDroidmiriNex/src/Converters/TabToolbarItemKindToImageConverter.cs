/*
 * Maps a tab toolbar item kind to the drawable resource id of its icon. Kinds not listed, such as
 * SocialNetworks or CopyOn, throw ArgumentException carrying the kind's name, so a new toolbar
 * item needs a case here before it can be bound. The private constructor makes the static Instance
 * the only object.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using Mobile.ViewModels.TabToolbarItems;

namespace Mobile.Droid.miriNex.Converters
{
    public class TabToolbarItemKindToImageConverter : MvxValueConverter<TabToolbarItemKind, int>
    {
        /// <summary>
        /// Private, so that bindings share Instance instead of creating new converters.
        /// </summary>
        private TabToolbarItemKindToImageConverter()
        {
        }
        
        protected override int Convert(TabToolbarItemKind toolbarItemKind, Type targetType, object parameter, CultureInfo culture)
        {
            switch (toolbarItemKind)
            {
                case TabToolbarItemKind.Menu:
                    return Resource.Drawable.Hamburger;

                case TabToolbarItemKind.Help:
                    return Resource.Drawable.ic_help_png;
                
                case TabToolbarItemKind.Search:
                    return Resource.Drawable.ic_search_png;
                
                case TabToolbarItemKind.LogOut:
                    return Resource.Drawable.ic_exit;

                case TabToolbarItemKind.FindAndAddSymbols:
                    return Resource.Drawable.Add;

                case TabToolbarItemKind.Sort:
                    return Resource.Drawable.Sort;

                case TabToolbarItemKind.Filter:
                    return Resource.Drawable.Filter;
                
                // CloseAll shares the Sort drawable, so both kinds render the same icon.
                case TabToolbarItemKind.CloseAll:
                    return Resource.Drawable.Sort;

                case TabToolbarItemKind.More:
                    return Resource.Drawable.Morevert;

                case TabToolbarItemKind.Profit:
                    return Resource.Drawable.Trending_up;

                case TabToolbarItemKind.Loss:
                    return Resource.Drawable.Trending_down;

                case TabToolbarItemKind.Settings:
                    return Resource.Drawable.Settings_outline;
                
                case TabToolbarItemKind.CloseMargin:
                    return Resource.Drawable.ic_close_margin;

                case TabToolbarItemKind.Accounts:
                    return Resource.Drawable.accounts;

                // MarkFavorite maps to the off-favorite icon and UnmarkFavorite to the favorite
                // icon; swapping the two cases would invert what the toolbar shows.
                case TabToolbarItemKind.MarkFavorite:
                    return Resource.Drawable.ic_off_favorite;

                case TabToolbarItemKind.UnmarkFavorite:
                    return Resource.Drawable.ic_favorite;

                case TabToolbarItemKind.Share:
                    return Resource.Drawable.ic_share;

                // Unlike most converters here, this throws ArgumentException rather than
                // ArgumentOutOfRangeException, with the kind's name as the message.
                default:
                    throw new ArgumentException(toolbarItemKind.ToString());
            }
        }

        public static TabToolbarItemKindToImageConverter Instance { get; } = new TabToolbarItemKindToImageConverter();
    }
}
