/*
 * Toggles the start drawer from the home item or the Toolbar's navigation button but draws no
 * indicator: OnDrawerSlide is empty here, while AndroidX's toggle animates its arrow with the
 * slide offset.
 */
using Android.App;
using Android.Views;
using AndroidX.DrawerLayout.Widget;

namespace AndroidX.AppCompat.App
{
    /// <summary>Ties the action bar's home button to a DrawerLayout: as a drawer listener it follows the drawer, and OnOptionsItemSelected opens or closes it.</summary>
    public class ActionBarDrawerToggle : Java.Lang.Object, DrawerLayout.Widget.DrawerLayout.IDrawerListener
    {
        private readonly DrawerLayout.Widget.DrawerLayout _drawerLayout;

        public ActionBarDrawerToggle(Activity activity, DrawerLayout.Widget.DrawerLayout drawerLayout, int openDrawerContentDescRes, int closeDrawerContentDescRes)
        {
            _drawerLayout = drawerLayout;
        }

        public ActionBarDrawerToggle(Activity activity, DrawerLayout.Widget.DrawerLayout drawerLayout, Widget.Toolbar toolbar, int openDrawerContentDescRes, int closeDrawerContentDescRes)
            : this(activity, drawerLayout, openDrawerContentDescRes, closeDrawerContentDescRes)
        {
            if (toolbar != null)
                toolbar.NavigationClick += (sender, args) => Toggle();
        }

        public bool DrawerIndicatorEnabled { get; set; } = true;

        public bool DrawerSlideAnimationEnabled { get; set; } = true;

        public bool IsOpen { get; private set; }

        public void SyncState() => IsOpen = _drawerLayout?.IsDrawerOpen(GravityCompatStart) ?? false;

        public bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item == null || item.ItemId != AppCompatActivity.HomeItemId || !DrawerIndicatorEnabled)
                return false;
            Toggle();
            return true;
        }

        public void OnDrawerOpened(Android.Views.View drawerView) => IsOpen = true;

        public void OnDrawerClosed(Android.Views.View drawerView) => IsOpen = false;

        public void OnDrawerSlide(Android.Views.View drawerView, float slideOffset)
        {
        }

        public void OnDrawerStateChanged(int newState)
        {
        }

        private const int GravityCompatStart = 8388611;

        private void Toggle()
        {
            if (_drawerLayout == null || _drawerLayout.GetDrawerLockMode(GravityCompatStart) != DrawerLayout.Widget.DrawerLayout.LockModeUnlocked)
                return;
            if (_drawerLayout.IsDrawerOpen(GravityCompatStart))
                _drawerLayout.CloseDrawer(GravityCompatStart);
            else
                _drawerLayout.OpenDrawer(GravityCompatStart);
        }
    }
}
