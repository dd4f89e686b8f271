/*
 * OnSupportNavigateUp always returns false here, whereas AndroidX's version goes to the parent
 * activity.
 */
using Android.Runtime;
using AndroidX.Fragment.App;

namespace AndroidX.AppCompat.App
{
    /// <summary>A fragment activity with a support action bar (a Toolbar): its "up" button comes to OnOptionsItemSelected as the home item.</summary>
    public class AppCompatActivity : FragmentActivity
    {
        public const int HomeItemId = 16908332;

        private ActionBar _supportActionBar;

        public AppCompatActivity()
        {
        }

        protected AppCompatActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ActionBar SupportActionBar => _supportActionBar;

        public AppCompatDelegate Delegate => AppCompatDelegate.Instance;

        public virtual void SetSupportActionBar(Widget.Toolbar toolbar)
        {
            if (toolbar == null)
            {
                _supportActionBar = null;
                return;
            }

            _supportActionBar = new ToolbarActionBar(toolbar);
            toolbar.HomeSelected = () =>
            {
                var home = new Android.Views.MenuBuilder(this).Add(0, HomeItemId, 0, string.Empty);
                OnOptionsItemSelected(home);
            };
        }

        public virtual bool OnSupportNavigateUp() => false;

        public virtual void SupportInvalidateOptionsMenu() => InvalidateOptionsMenu();
    }
}
