/*
 * Imitates the AndroidX Fragment: its FragmentManager walks it through the Perform steps, which
 * call the On callbacks in order and pass its state down to the child manager, but every
 * saved-state Bundle passed is null, so nothing comes back after recreation as it does in
 * AndroidX.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace AndroidX.Fragment.App
{
    /// <summary>A fragment whose lifecycle its FragmentManager runs (attach, create, view, start, resume and back down).</summary>
    public class Fragment : Java.Lang.Object
    {
        internal const int StateInitializing = 0;
        internal const int StateAttached = 1;
        internal const int StateCreated = 2;
        internal const int StateViewCreated = 3;
        internal const int StateStarted = 4;
        internal const int StateResumed = 5;

        private readonly int _contentLayoutId;
        private FragmentManager _childFragmentManager;
        private LayoutInflater _layoutInflater;

        internal int State;
        internal FragmentManager Manager;
        internal FragmentActivity Host;
        internal int ContainerId;
        internal ViewGroup Container;
        internal bool Added;
        internal bool Removing;
        internal bool Hidden;
        internal bool Detached;
        internal int BackStackNesting;

        public Fragment()
        {
        }

        public Fragment(int contentLayoutId)
        {
            _contentLayoutId = contentLayoutId;
        }

        protected Fragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public FragmentActivity Activity => Host;

        public Context Context => Host;

        public Android.Content.Res.Resources Resources => RequireContext().Resources;

        public Bundle Arguments { get; set; }

        public string Tag { get; internal set; }

        public int Id { get; internal set; }

        public View View { get; private set; }

        public FragmentManager FragmentManager => Manager;

        public FragmentManager ParentFragmentManager => Manager ?? throw new Java.Lang.IllegalStateException($"Fragment {this} not associated with a fragment manager.");

        public Fragment ParentFragment => Manager?.ParentFragment;

        public FragmentManager ChildFragmentManager => _childFragmentManager ??= new FragmentManager(this);

        internal FragmentManager ChildFragmentManagerIfCreated => _childFragmentManager;

        public bool IsAdded => Host != null && Added;

        public bool IsRemoving => Removing;

        public bool IsResumed => State >= StateResumed;

        public bool IsHidden => Hidden;

        public bool IsDetached => Detached;

        /// <summary>
        /// Unlike AndroidX, this check does not ask whether the view is attached to a window.
        /// </summary>
        public bool IsVisible => IsAdded && !Hidden && View != null && View.Visibility == ViewStates.Visible;

        /// <summary>
        /// Always false in this stub; AndroidX reports true once the manager has saved its state.
        /// </summary>
        public bool IsStateSaved => false;

        /// <summary>
        /// Always false here, while AndroidX gives true for a fragment inflated from a layout tag.
        /// </summary>
        public bool IsInLayout => false;

        public virtual bool UserVisibleHint { get; set; } = true;

        public bool RetainInstance { get; set; }

        public bool HasOptionsMenu { get; private set; }

        public LayoutInflater LayoutInflater => _layoutInflater ??= OnGetLayoutInflater(null);

        /// <summary>
        /// Only records the flag; AndroidX also asks the host to rebuild the options menu when the
        /// fragment is added and shown.
        /// </summary>
        public void SetHasOptionsMenu(bool hasMenu) => HasOptionsMenu = hasMenu;

        public Context RequireContext() => Context ?? throw new Java.Lang.IllegalStateException($"Fragment {this} not attached to a context.");

        public FragmentActivity RequireActivity() => Activity ?? throw new Java.Lang.IllegalStateException($"Fragment {this} not attached to an activity.");

        public View RequireView() => View ?? throw new Java.Lang.IllegalStateException($"Fragment {this} did not return a View from OnCreateView().");

        public Bundle RequireArguments() => Arguments ?? throw new Java.Lang.IllegalStateException($"Fragment {this} does not have any arguments.");

        public string GetString(int resId) => RequireContext().GetString(resId);

        public virtual LayoutInflater OnGetLayoutInflater(Bundle savedInstanceState)
        {
            var activity = RequireActivity();
            return activity.LayoutInflater ?? LayoutInflater.From(activity);
        }

        public virtual void OnAttach(Context context)
        {
        }

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return _contentLayoutId != 0 ? inflater.Inflate(_contentLayoutId, container, false) : null;
        }

        public virtual void OnViewCreated(View view, Bundle savedInstanceState)
        {
        }

        public virtual void OnActivityCreated(Bundle savedInstanceState)
        {
        }

        public virtual void OnViewStateRestored(Bundle savedInstanceState)
        {
        }

        public virtual void OnStart()
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnPause()
        {
        }

        public virtual void OnStop()
        {
        }

        public virtual void OnDestroyView()
        {
        }

        public virtual void OnDestroy()
        {
        }

        public virtual void OnDetach()
        {
        }

        public virtual void OnSaveInstanceState(Bundle outState)
        {
        }

        public virtual void OnHiddenChanged(bool hidden)
        {
        }

        public virtual void OnActivityResult(int requestCode, int resultCode, Android.Content.Intent data)
        {
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults)
        {
        }

        public virtual void OnLowMemory()
        {
        }

        public void StartActivity(Android.Content.Intent intent) => RequireActivity().StartActivity(intent);

        /// <summary>
        /// Goes straight to the activity, so the result reaches the activity's OnActivityResult and
        /// not this fragment's, unlike AndroidX, which routes it back to the fragment.
        /// </summary>
        public void StartActivityForResult(Android.Content.Intent intent, int requestCode) => RequireActivity().StartActivityForResult(intent, requestCode);

        internal void PerformAttach(FragmentManager manager)
        {
            Manager = manager;
            Host = manager.HostActivity;
            State = StateAttached;
            OnAttach(Host);
        }

        internal void PerformCreate()
        {
            State = StateCreated;
            OnCreate(null);
            ChildFragmentManager.DispatchState(StateCreated);
        }

        internal void PerformCreateView(ViewGroup container)
        {
            Container = container;
            _layoutInflater = OnGetLayoutInflater(null);
            var view = OnCreateView(_layoutInflater, container, null);
            View = view;
            if (view != null)
            {
                if (Hidden)
                    view.Visibility = ViewStates.Gone;
                container?.AddView(view);
                OnViewCreated(view, null);
            }

            State = StateViewCreated;
            OnActivityCreated(null);
            ChildFragmentManager.DispatchState(StateViewCreated);
            OnViewStateRestored(null);
        }

        internal void PerformStart()
        {
            State = StateStarted;
            OnStart();
            ChildFragmentManager.DispatchState(StateStarted);
        }

        internal void PerformResume()
        {
            State = StateResumed;
            OnResume();
            ChildFragmentManager.DispatchState(StateResumed);
        }

        internal void PerformPause()
        {
            ChildFragmentManager.DispatchState(StateStarted);
            State = StateStarted;
            OnPause();
        }

        internal void PerformStop()
        {
            ChildFragmentManager.DispatchState(StateViewCreated);
            State = StateViewCreated;
            OnStop();
        }

        internal void PerformDestroyView()
        {
            ChildFragmentManager.DispatchState(StateCreated);
            State = StateCreated;
            OnDestroyView();
            var view = View;
            if (view != null && Container != null && view.Parent == Container)
                Container.RemoveView(view);
            View = null;
            Container = null;
            _layoutInflater = null;
        }

        internal void PerformDestroy()
        {
            ChildFragmentManager.DispatchState(StateInitializing);
            State = StateAttached;
            OnDestroy();
        }

        internal void PerformDetach()
        {
            State = StateInitializing;
            OnDetach();
            _childFragmentManager = null;
            Host = null;
            if (!Added)
                Manager = null;
        }

        internal void SetHidden(bool hidden)
        {
            if (Hidden == hidden)
                return;
            Hidden = hidden;
            if (View != null)
                View.Visibility = hidden ? ViewStates.Gone : ViewStates.Visible;
            OnHiddenChanged(hidden);
        }

        public override string ToString() => $"{GetType().Name}{{{GetHashCode():x}}}" + (Tag != null ? $" tag={Tag}" : string.Empty);
    }
}
