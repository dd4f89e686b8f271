using System;

namespace Mobile.Droid.Infrastructure.Navigation
{
    /// <summary>
    /// Whether fragment transactions may run now; Changed is raised when that flips.
    /// </summary>
    public interface IFragmentTransactionAvailabilityService
    {
        bool IsEnabled { get; set; }

        event Action Changed;
    }
}
