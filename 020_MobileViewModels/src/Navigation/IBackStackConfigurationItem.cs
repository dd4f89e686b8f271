/*
 * A single back stack entry: a view model type and its parameter object.
 */
using System;

namespace Mobile.ViewModels.Navigation
{
    public interface IBackStackConfigurationItem
    {
        Type ViewModelType { get; }
        object ViewModelParameter { get; }
    }
}
