using System.Collections.Generic;
using Mobile.Droid.Infrastructure.Views;

namespace Mobile.Droid.Infrastructure.Navigation
{
    /// <summary>
    /// Fragment transactions over one fragment manager, called on the UI thread.
    /// </summary>
    public interface IFragmentManagerAdapter
    {
        /// <summary>
        /// The fragment expected on top once pending transactions complete; null when none.
        /// </summary>
        IBackStackFragment ProspectiveTop { get; }

        IEnumerable<IBackStackFragment> Fragments { get; }

        void AddAsync(IBackStackFragment fragment);

        void ShowAsync(IBackStackFragment fragment);

        void RemoveAsync(IBackStackFragment backStackFragment);
    }
}
