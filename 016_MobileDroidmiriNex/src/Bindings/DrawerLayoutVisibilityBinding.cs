/*
 * Keeps a bool in sync with a drawer's open state in both directions. Opening or closing the
 * drawer raises FireValueChanged with true or false, and a value set from the source opens the
 * start-side drawer or closes every drawer. The constructor subscribes to the drawer events and
 * Dispose removes those handlers.
 */
using AndroidX.Core.View;
using AndroidX.DrawerLayout.Widget;
using MvvmCross.Binding.Droid.Target;
using System;
using static Core.Framework.Extension.Extensions.ArrayExtensions;
using DrawerLayout = AndroidX.DrawerLayout.Widget.DrawerLayout;

namespace Mobile.Droid.miriNex.Bindings
{
    public class DrawerLayoutVisibilityBinding : MvxAndroidTargetBinding
    {
        public static readonly string Name = "DrawerLayoutVisibility";
        private static readonly Type _targetType = typeof(bool);


        public DrawerLayoutVisibilityBinding(object target)
            : base(target)
        {
            var drawerLayout = (DrawerLayout)target;
            drawerLayout.DrawerOpened += OnDrawerOpened;
            drawerLayout.DrawerClosed += OnDrawerClosed;
        }

        public override Type TargetType => _targetType;

        private void OnDrawerClosed(object sender, DrawerLayout.DrawerClosedEventArgs drawerClosedEventArgs)
        {
            FireValueChanged(false);
        }

        private void OnDrawerOpened(object sender, DrawerLayout.DrawerOpenedEventArgs drawerOpenedEventArgs)
        {
            FireValueChanged(true);
        }

        protected override void SetValueImpl(object target, object value)
        {
            // Null leaves the drawer as it is; otherwise the value must be a bool, since the cast
            // below throws on other types.
            if (value == null)
            {
                return;
            }

            var drawerLayout = (DrawerLayout)target;
            var targetShouldBeVisible = (bool)value;
            if (targetShouldBeVisible)
            {
                drawerLayout.OpenDrawer(GravityCompat.Start);
            }
            else
            {
                drawerLayout.CloseDrawers();
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                // The as-cast and null check skip unsubscription when Target is no longer a
                // DrawerLayout, for example when it is null.
                var drawerLayout = Target as DrawerLayout;
                if (drawerLayout != null)
                {
                    drawerLayout.DrawerOpened -= OnDrawerOpened;
                    drawerLayout.DrawerClosed -= OnDrawerClosed;
                }
            }

            base.Dispose(isDisposing);
        }
    }
}
