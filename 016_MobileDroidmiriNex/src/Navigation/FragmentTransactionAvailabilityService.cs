/*
 * Holds a flag for whether fragment transactions may run. Changed is raised only when the value
 * actually changes, and setting the same value again is ignored.
 */
using System;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.Infrastructure.Navigation;

namespace Mobile.Droid.miriNex.Navigation
{
    public class FragmentTransactionAvailabilityService : IFragmentTransactionAvailabilityService
    {
        private bool _isEnabled;

        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                if (_isEnabled == value)
                {
                    return;
                }

                _isEnabled = value;
                Changed.Raise();
            }
        }

        public event Action Changed;
    }
}
