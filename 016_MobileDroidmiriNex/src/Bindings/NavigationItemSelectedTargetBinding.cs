/*
 * Keeps a bottom navigation bar's selected item and a bound AppKind in sync both ways. A value
 * from the source is mapped with ToMenuItemId and selected; a user selection is mapped back with
 * MenuItemIdToAppKind and pushed to the source through FireValueChanged. The constructor
 * subscribes to item selection and Dispose removes the handler.
 */
using Google.Android.Material.BottomNavigation;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Domain.Services.App;
using MvvmCross.Binding;
using MvvmCross.Binding.Droid.Target;
using System;


namespace Mobile.Droid.miriNex.Bindings
{
    public class NavigationItemSelectedTargetBinding : MvxAndroidTargetBinding
    {
        public NavigationItemSelectedTargetBinding(BottomNavigationView target)
            : base(target)
        {
            _target = target;
            _target.NavigationItemSelected += OnNavigationItemSelected;
        }
        
        public const string Name = "NavigationItemSelectedTargetBinding";



        public override Type TargetType => typeof(AppKind);

        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        protected override void SetValueImpl(object target, object value)
        {
            // The value must be a non-null AppKind; null or another type makes the unboxing cast
            // throw.
            var menuItemId = ((AppKind) value).ToMenuItemId();
            _target.SelectedItemId = menuItemId;
        }

        private void OnNavigationItemSelected(object sender, BottomNavigationView.NavigationItemSelectedEventArgs e)
        {
            var appKind = e.Item.ItemId.MenuItemIdToAppKind();
            FireValueChanged(appKind);
        }
        
        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                _target.NavigationItemSelected -= OnNavigationItemSelected;
            }

            base.Dispose(isDisposing);
        }

        private readonly BottomNavigationView _target;
    }
}
