/*
 * Lets the user choose through a checkbox dialog which followers are shown, and saves the choice
 * as combined flags. The toolbar item's command builds one item view model for each filter type
 * except None. Each item reads its starting checked state from the filter storage, and the dialog
 * toggles the items. On confirmation the checked types are OR-ed together and written back to
 * storage. The extension method maps each selectable type to its localized label.
 */
using System;
using System.Linq;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Filter;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.TabToolbarItems;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.TabToolbarItems
{
    public static class FollowersFilterTypeExtensions
    {
        /// <summary>
        /// None, and any value outside the three named cases, throws ArgumentException, so callers
        /// must leave None out, as ShowDialog does.
        /// </summary>
        public static string ToLocalizedString(this FollowersFilterType filterType)
        {
            switch (filterType)
            {
                case FollowersFilterType.Active:
                    return MobileStrings.Copy_Active;
                case FollowersFilterType.StoppedByMe:
                    return MobileStrings.Stopped;
                case FollowersFilterType.RemovedByProvider:
                    return MobileStrings.RemovedByProvider;
                case FollowersFilterType.None:
                default:
                    throw new ArgumentException($"{filterType}");
            }
        }
    }

    [Export(InstanceKind.PerDependency, "Copy", typeof(IFollowersFilterTypeItemViewModel))]
    public class FollowersFilterTypeItemViewModel: ViewModel, IFollowersFilterTypeItemViewModel
    {
        private bool _isChecked;

        public FollowersFilterTypeItemViewModel(FollowersFilterType filterType, IFollowersFilterStorage followersFilterStorage)
        {
            FilterType = filterType;
            Title = FilterType.ToLocalizedString();
            // Checked when the stored flags include this type. Example: stored Active |
            // StoppedByMe checks Active and StoppedByMe but not RemovedByProvider.
            _isChecked = followersFilterStorage.FilterTypes.HasFlag(FilterType);
        }

        public FollowersFilterType FilterType { get; }

        public string Title { get; }

        public bool IsChecked
        {
            get => _isChecked;
            set
            {
                // A change notification is raised only when the value actually changes.
                if (_isChecked == value) return;

                _isChecked = value;
                RaisePropertyChanged(nameof(IsChecked));
            }
        }
    }

    [Export(InstanceKind.PerDependency, "Copy", typeof(IFollowersFilterToolbarItemViewModel))]
    public class FollowersFilterToolbarItemViewModel : ViewModel, IFollowersFilterToolbarItemViewModel
    {
        private readonly IDialogService _dialogService;
        private readonly IFollowersFilterStorage _followersFilterStorage;
        private readonly IFactory<FollowersFilterType, IFollowersFilterTypeItemViewModel> _followersFilterTypeItemViewModelFactory;

        public FollowersFilterToolbarItemViewModel(IDialogService dialogService,
                                                   IFollowersFilterStorage followersFilterStorage,
                                                   IFactory<FollowersFilterType, IFollowersFilterTypeItemViewModel>
                                                       followersFilterTypeItemViewModelFactory)
        {
            _dialogService = dialogService;
            _followersFilterStorage = followersFilterStorage;
            _followersFilterTypeItemViewModelFactory = followersFilterTypeItemViewModelFactory;
            Command = new AsyncMobileRelayCommand(ShowDialog, null, true);
        }

        public TabToolbarItemKind Kind { get; } = TabToolbarItemKind.FilterFollowers;

        public bool IsVisible => true;

        public IMobileCommand Command { get; }
        public string Title { get; }

        private async System.Threading.Tasks.Task ShowDialog()
        {
            // Items are rebuilt each time the dialog opens, so they reflect the current storage,
            // and toggles made in a dialog that returns false are dropped with them.
            var allItemsFilter = Enum.GetValues(typeof(FollowersFilterType))
                .Cast<FollowersFilterType>()
                .Except(FollowersFilterType.None)
                .Select(filterType => _followersFilterTypeItemViewModelFactory.Create(filterType))
                .ToArray();

            var isSuccess = await _dialogService.ShowCheckBoxesDialogAsync(
                MobileStrings.Copy_ShowCopiedStrategies,
                allItemsFilter);

            // When the dialog returns false, the stored filter is left unchanged.
            if (isSuccess == false) return;

            // Starts from None and ORs in each checked type, so None is stored when nothing is
            // checked. Example: Active and RemovedByProvider checked gives Active |
            // RemovedByProvider.
            var filterTypes = FollowersFilterType.None;

            allItemsFilter
                .Where(vm => vm.IsChecked)
                .ForEach(vm => { filterTypes |= vm.FilterType; });

            _followersFilterStorage.FilterTypes = filterTypes;
        }

        public void Dispose()
        {
            // The command is the only disposable this toolbar item owns.
            Command.Dispose();
        }
    }
}
