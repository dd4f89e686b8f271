/*
 * Sets a menu item's icon from an integer resource id. The menu item passed in may be null, in
 * which case every value is ignored, as is a null value.
 */
using Android.Views;
using JetBrains.Annotations;
using MvvmCross.Binding.Droid.Target;
using System;

namespace Mobile.Droid.miriNex.Bindings
{
    public class MenuItemIconBinding : MvxAndroidTargetBinding
    {
        public const string Name = "MenuItemIconBinding";


        public MenuItemIconBinding([CanBeNull] IMenuItem menuItem)
            : base(menuItem)
        {
            _menuItem = menuItem;
        }

        public override Type TargetType => typeof(object);

        protected override void SetValueImpl(object target, object value)
        {
            if (value is null || _menuItem is null)
            {
                return;
            }

            // A non-null value must be a boxed int for this cast.
            var resourceId = (int)value;
            _menuItem.SetIcon(resourceId);
        }

        private readonly IMenuItem _menuItem;
    }
}
