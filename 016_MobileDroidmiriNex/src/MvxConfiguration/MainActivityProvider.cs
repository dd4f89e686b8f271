/*
 * Tracks the current MainActivity through a weak reference for two provider interfaces that differ
 * only in the thread they assert: the main-thread view checks ThreadAssert.IsMain, and the
 * UI-thread view checks IsUI. SetActivity and OnActivityDestroyed both run on the UI thread. They
 * update the reference, raise Changed, and then complete or replace a TaskCompletionSource that
 * marks whether an activity is set.
 */
using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Droid.miriNex.Infrastructure.App;
using Mobile.Droid.miriNex.Views.Main;

namespace Mobile.Droid.miriNex.MvxConfiguration
{
    public class MainActivityProvider : IUIThreadMainActivityProvider, IMainThreadMainActivityProvider
    {
        MainActivity IMainThreadMainActivityProvider.MainActivity
        {
            get
            {
                ThreadAssert.IsMain();
                return GetMainActivityOrNull();
            }
        }

        MainActivity IUIThreadMainActivityProvider.MainActivity
        {
            get
            {
                ThreadAssert.IsUI();
                return GetMainActivityOrNull();
            }
        }

        /// <summary>
        /// The reference is weak, so holding the provider does not keep an activity alive, and
        /// reads can return null once the activity has been collected.
        /// </summary>
        private readonly WeakReference<MainActivity> _mainActivityWeakReference = new WeakReference<MainActivity>(null);

        private TaskCompletionSource<object> _activityExistsTaskCompletionSource = new TaskCompletionSource<object>();

        public event Action Changed;

        public void SetActivity(MainActivity mainActivity)
        {
            ThreadAssert.IsUI();
            _mainActivityWeakReference.SetTarget(mainActivity);
            // Changed is raised before the completion source is updated, so handlers run while the
            // previous completion source is still in place.
            Changed.Raise();
            OnActivityChanged(mainActivity);
        }

        public void OnActivityDestroyed(MainActivity mainActivity)
        {
            ThreadAssert.IsUI();
            // The reference is cleared only when the destroyed instance is still the current one,
            // so a newer activity set before the old one's destroy callback stays in place.
            if (GetMainActivityOrNull() == mainActivity)
            {
                SetActivity(null);
            }
        }

        private void OnActivityChanged(MainActivity mainActivity)
        {
            if (mainActivity != null)
            {
                _activityExistsTaskCompletionSource.TrySetResult(null);
            }
            else
            {
                // A fresh, uncompleted source replaces the old one, because a completed
                // TaskCompletionSource cannot be reset.
                _activityExistsTaskCompletionSource = new TaskCompletionSource<object>();
            }
        }

        private MainActivity GetMainActivityOrNull()
        {
            _mainActivityWeakReference.TryGetTarget(out var activity);
            return activity;
        }
    }
}
