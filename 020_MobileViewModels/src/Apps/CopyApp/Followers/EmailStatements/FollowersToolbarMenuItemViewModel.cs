/*
 * Menu-kind toolbar item with a fixed visible flag and an empty title. Its one child, the email
 * statements toolbar item, is created from a factory at construction. Dispose disposes every child
 * menu item.
 */
using System.Collections.Generic;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.TabToolbarItems;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements
{
    [Export(InstanceKind.PerDependency, "Copy", typeof(IFollowersToolbarMenuItemViewModel))]
    public class FollowersToolbarMenuItemViewModel : ViewModel, IFollowersToolbarMenuItemViewModel
    {
        public TabToolbarItemKind Kind { get; } = TabToolbarItemKind.Menu;
        public IMobileCommand Command { get; }
        public bool IsVisible { get; } = true;
        public string Title { get; } = string.Empty;
        public List<IToolbarItemViewModel> MenuItems { get; }

        public FollowersToolbarMenuItemViewModel(IFactory<IFollowersEmailStatementsToolbarItemViewModel> followersEmailStatementsToolbarItemViewModel)
        {
            // The factory is called once per menu instance, so each menu owns its own child item,
            // and Dispose releases it.
            this.MenuItems = new List<IToolbarItemViewModel>
            {
                followersEmailStatementsToolbarItemViewModel.Create(),
            };
        }

        public void Dispose()
        {
            MenuItems.DisposeAll();
        }
    }
}
