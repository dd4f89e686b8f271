/*
 * Read-only ordered list of back stack entries, each made of a view model type and a parameter.
 */
using System.Collections.Generic;

namespace Mobile.ViewModels.Navigation
{
    public interface IBackStackConfiguration
    {
        IReadOnlyList<IBackStackConfigurationItem> BackStack { get; }
    }
}
