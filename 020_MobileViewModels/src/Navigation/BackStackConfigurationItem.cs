/*
 * One back stack entry: the view model type to create and an optional parameter for it, null when
 * omitted.
 */
using System;

namespace Mobile.ViewModels.Navigation
{
    public class BackStackConfigurationItem : IBackStackConfigurationItem
    {
        public BackStackConfigurationItem(Type viewModelType, object? viewModelParameter = null)
        {
            ViewModelType = viewModelType;
            ViewModelParameter = viewModelParameter;
        }

        public Type ViewModelType { get; }
        public object? ViewModelParameter { get; }
    }
}
