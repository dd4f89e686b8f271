/*
 * Imitates the AndroidX FragmentActivity by moving its fragments through created, view created,
 * started and resumed with its own lifecycle, but the savedInstanceState given to OnCreate is
 * never used to restore fragments as AndroidX does.
 */
using Android.OS;
using Android.Runtime;

namespace AndroidX.Fragment.App
{
    /// <summary>An activity that carries its fragments through its own lifecycle (create, start, resume and back down).</summary>
    public class FragmentActivity : Android.App.Activity
    {
        private FragmentManager _fragmentManager;

        public FragmentActivity()
        {
        }

        protected FragmentActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public FragmentManager SupportFragmentManager => _fragmentManager ??= new FragmentManager(this);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SupportFragmentManager.DispatchState(Fragment.StateCreated);
        }

        protected override void OnStart()
        {
            base.OnStart();
            SupportFragmentManager.DispatchState(Fragment.StateViewCreated);
            SupportFragmentManager.ExecutePendingTransactions();
            SupportFragmentManager.DispatchState(Fragment.StateStarted);
        }

        protected override void OnPostResume()
        {
            base.OnPostResume();
            OnResumeFragments();
        }

        protected virtual void OnResumeFragments()
        {
            SupportFragmentManager.DispatchState(Fragment.StateResumed);
        }

        protected override void OnPause()
        {
            SupportFragmentManager.DispatchState(Fragment.StateStarted);
            base.OnPause();
        }

        protected override void OnStop()
        {
            SupportFragmentManager.DispatchState(Fragment.StateViewCreated);
            base.OnStop();
        }

        protected override void OnDestroy()
        {
            SupportFragmentManager.DispatchState(Fragment.StateInitializing);
            base.OnDestroy();
        }

        public override void OnBackPressed()
        {
            if (SupportFragmentManager.PopBackStackImmediate())
                return;
            base.OnBackPressed();
        }

        public virtual void OnAttachFragment(Fragment fragment)
        {
        }
    }
}
