/*
 * Drives the AndroidX fragment manager for a back stack. Fragments are added on top of the screen
 * container, which hides the previous top, or shown again, or removed; dialog fragments are shown
 * as dialogs instead. Each operation runs on the UI thread, raises a transaction-started event
 * first, and commits a transaction with animations off. ProspectiveTop tracks the fragment
 * expected on top once pending commits run, since a commit is applied later, and an add hides that
 * fragment rather than what the manager currently holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Threading.Asserts;
using AndroidX.Fragment.App;
using Mobile.Droid.ViewModels.Navigation;
using Mobile.Droid.Infrastructure.Extensions;
using Mobile.Droid.Infrastructure.Navigation;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.ViewModels.Main.Progress;

namespace Mobile.Droid.miriNex.Navigation
{
    /// <summary>
    /// Must work without any MvX and view dependencies.
    /// </summary>
    public class FragmentManagerAdapter : IFragmentManagerAdapter
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(FragmentManagerAdapter));
        private const string CTraderDialogTag = "ctrader_dialog_tag";
        private readonly FragmentManager _fragmentManager;
        private readonly IUIThreadNavigationEvents _navigationEventSource;
        private IBackStackFragment _prospectiveTop;

        public FragmentManagerAdapter(FragmentManager fragmentManager, IUIThreadNavigationEvents navigationEventSource)
        {
            _fragmentManager = fragmentManager;
            _navigationEventSource = navigationEventSource;
            // Seeds the prospective top with the last fragment already in the manager, as after
            // recreation. Every fragment there must implement IBackStackFragment or the cast
            // throws.
            ProspectiveTop = _fragmentManager.Fragments.Cast<IBackStackFragment>().LastOrDefault();
        }

        public IBackStackFragment ProspectiveTop
        {
            get => _prospectiveTop;
            private set
            {
                _prospectiveTop = value;
                _logger.Info($"{nameof(ProspectiveTop)} set to " + value.FormatForLog());
            }
        }

        public IEnumerable<IBackStackFragment> Fragments
        {
            get
            {
                ThreadAssert.IsUI();
                return _fragmentManager.Fragments.Cast<IBackStackFragment>();
            }
        }

        public void RemoveAsync(IBackStackFragment backStackFragment)
        {
            ThreadAssert.IsUI();
            _navigationEventSource.RaiseFragmentTransactionStarted();
            // Clearing the prospective top when it is the fragment being removed stops a later add
            // from hiding a fragment that is gone.
            if (ProspectiveTop == backStackFragment)
            {
                ProspectiveTop = null;
            }
            
            if (backStackFragment is IFragmentRemoveListener fragmentRemoveListener)
            {
                fragmentRemoveListener.OnFragmentRemove();
            }
            
            var fragment = (Fragment) backStackFragment;
            CommitTransaction(t => t.Remove(fragment));
            // Runs the committed removal at once instead of leaving it in the manager's queue,
            // unlike show and add.
            _fragmentManager.ExecutePendingTransactions();
        }

        public void ShowAsync(IBackStackFragment fragment)
        {
            ThreadAssert.IsUI();
            _navigationEventSource.RaiseFragmentTransactionStarted();
            ProspectiveTop = fragment;
            CommitTransaction(t => t.Show((Fragment) fragment));
            fragment.SetupEnvironment();
        }

        public void AddAsync(IBackStackFragment fragment)
        {
            ThreadAssert.IsUI();
            _navigationEventSource.RaiseFragmentTransactionStarted();
            // Dialog fragments are shown under the fixed tag and leave the screen's current
            // fragment visible.
            if (fragment is DialogFragment dialogFragment)
            {
                dialogFragment.Show(_fragmentManager, CTraderDialogTag);
            }
            else
            {
                ReplaceTopFragmentWithHiding((Fragment) fragment);
            }

            ProspectiveTop = fragment;
            fragment.SetupEnvironment();
        }

        private void ReplaceTopFragmentWithHiding(Fragment fragment)
        {
            CommitTransaction(t =>
            {
                if (ProspectiveTop != null)
                {
                    t.Hide((Fragment) ProspectiveTop);
                }

                t.Add(Resource.Id.screen, fragment);
            });
        }

        private void CommitTransaction(Action<FragmentTransaction> action)
        {
            using FragmentTransaction transaction = _fragmentManager.BeginTransaction();
            action(transaction);
            // Zero resource ids turn off the enter and exit animations.
            transaction.SetCustomAnimations(0, 0);
            transaction.Commit();
        }
    }
}
