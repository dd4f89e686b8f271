/*
 * Maps a toolbar item kind to a menu icon drawable id. It shares the TabToolbarItemKind enum with
 * TabToolbarItemKindToImageConverter, but it returns separate drawables and handles a different
 * set of six kinds.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using Mobile.ViewModels.TabToolbarItems;

namespace Mobile.Droid.miriNex.Converters
{
    public class ToolbarMenuItemKindToImageConverter : MvxValueConverter<TabToolbarItemKind, int>
    {
        private ToolbarMenuItemKindToImageConverter()
        {
        }
        
        protected override int Convert(TabToolbarItemKind toolbarItemKind, Type targetType, object parameter, CultureInfo culture)
        {
            switch (toolbarItemKind)
            {
                case TabToolbarItemKind.Settings:
                    return Resource.Drawable.Settings;
                
                case TabToolbarItemKind.SocialNetworks:
                    return Resource.Drawable.ic_socialnetworks_menu;
                
                case TabToolbarItemKind.Help:
                    return Resource.Drawable.ic_help_menu;
                
                case TabToolbarItemKind.Profit:
                    return Resource.Drawable.Trending_up_menu_profit;

                case TabToolbarItemKind.Loss:
                    return Resource.Drawable.Trending_down_menu_loss;

                case TabToolbarItemKind.CopyOn:
                    return Resource.Drawable.Copy_On;
                
                // Kinds without a menu icon here, such as Menu, Search or Share, throw
                // ArgumentException naming the kind.
                default:
                    throw new ArgumentException(toolbarItemKind.ToString());
            }
        }

        public static ToolbarMenuItemKindToImageConverter Instance { get; } = new ToolbarMenuItemKindToImageConverter();
    }
}
