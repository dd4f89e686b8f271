using System;
using AndroidX.Fragment.App;
using JetBrains.Annotations;
using Mobile.Droid.Infrastructure.Navigation;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.Navigation;
using Mobile.Droid.ViewModels.Navigation;
using Mobile.ViewModels.Tabs;

namespace Mobile.Droid.miriNex.Views.Main
{
    /// <summary>
    /// Creates the fragment registered in ViewModelToFragmentTypeMap for a back stack item or a tab,
    /// with the arguments through which the fragment later finds its data context.
    /// </summary>
    public class MainActivityFragmentActivator : IBackStackFragmentActivator
    {
        private readonly IDataContextBundleService _dataContextBundleService;

        public MainActivityFragmentActivator([NotNull] MainActivity activity, [NotNull] IDataContextBundleService dataContextBundleService)
        {
            if (activity == null)
                throw new ArgumentNullException(nameof(activity));

            _dataContextBundleService = dataContextBundleService;
        }

        public IBackStackFragment Create(IBackStackItem backStackItem)
        {
            var fragment = CreateFragment(backStackItem.ViewModelType);
            fragment.Arguments = _dataContextBundleService.PrepareBundle(backStackItem);

            return (IBackStackFragment)fragment;
        }

        public Fragment Create(ITabViewModel viewModel)
        {
            var fragment = CreateFragment(viewModel.GetType());
            fragment.Arguments = _dataContextBundleService.PrepareBundle(viewModel);

            return fragment;
        }

        /// <summary>
        /// Fragments are created through their parameterless constructor, as the activity's fragment
        /// manager does when it restores them.
        /// </summary>
        private Fragment CreateFragment(Type viewModelType)
        {
            var fragmentType = ViewModelToFragmentTypeMap.GetFragmentTypeForViewModel(viewModelType);

            return (Fragment)Activator.CreateInstance(fragmentType);
        }
    }
}
