/*
 * View model for a dialog listing the supported languages. The list is built once by the language
 * view model factory, and the UI collection wraps that same list. Picking an entry sets
 * SelectedLanguageIndex, whose change callback validates the index, closes the dialog and applies
 * that language's culture. There is no separate submit step, so OnSubmit and OnCancel add nothing.
 * Dispose releases the index field and the UI collection before the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Localization;
using Common.ViewModels.Localization;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Settings;
using Mobile.ViewModels.Threading;

namespace Mobile.Droid.ViewModels.CId
{
    public class SelectLanguageDialogFragmentViewModel : SimpleDialogViewModelBase, ISelectLanguageDialogFragmentViewModel
    {
        /// <summary>
        /// Kept alongside the UI collection so the culture name can be looked up by index without
        /// going through the UI-thread wrapper.
        /// </summary>
        private readonly IEnumerable<LanguageViewModel> _languageViewModels;
        private readonly IMobileThreadSafeField<int?> _selectedLanguageIndex;
        private readonly IUIThreadCollection<LanguageViewModel> _uiThreadCollection;

        public SelectLanguageDialogFragmentViewModel(IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory,
            INavigationService navigationService,
            ISelectLanguageViewModelFactory selectLanguageViewModelFactory,
            ILanguageRepository languageRepository,
            ICurrentCultureService currentCultureService,
            IUIThreadCollectionFactory uiThreadCollectionFactory)
            : base(asyncMobileRelayCommandFactory, navigationService)
        {
            _languageViewModels = selectLanguageViewModelFactory.Create(languageRepository, currentCultureService);
            // The UI collection is built from the same list, so an index means the same language in
            // both.
            _uiThreadCollection = uiThreadCollectionFactory.Create(_languageViewModels);
            Languages = _uiThreadCollection;
            // Nothing is selected at first; selecting a language closes the dialog and applies it.
            _selectedLanguageIndex = MobileThreadSafeFields.CreateMutable<int?>(this,
                selectedIndex => SetSelectedLanguageAndClose(currentCultureService, selectedIndex));
        }

        public int? SelectedLanguageIndex
        {
            get => _selectedLanguageIndex.Get();
            set => _selectedLanguageIndex.Set(value);
        }

        public IUIThreadCollection<LanguageViewModel> Languages { get; }
        public override string AnalyticScreenId => "SelectLanguageDialog";

        private void SetSelectedLanguageAndClose(ICurrentCultureService currentCultureService,
            int? selectedIndex)
        {
            // Out-of-range or cleared selections are ignored. With three languages, index 3 or -1
            // does nothing and index 2 picks the last one, while null leaves the dialog open.
            if (selectedIndex == null || selectedIndex < 0 || selectedIndex >= _uiThreadCollection.Count())
            {
                return;
            }

            Close();
            // ElementAt walks the enumerable by position. The shown factory returns a list, so the
            // lookup does not rebuild the language view models.
            var languageViewModel = _languageViewModels.ElementAt(selectedIndex.Value);
            currentCultureService.ApplyCulture(languageViewModel.CultureName);
        }

        protected override void OnCancel()
        {
        }

        /// <summary>
        /// Applying a language happens in the selection callback, so submit has nothing left to do.
        /// </summary>
        protected override Task OnSubmit()
        {
            return Task.CompletedTask;
        }

        public override void Dispose()
        {
            _selectedLanguageIndex.Dispose();
            _uiThreadCollection.Dispose();
            base.Dispose();
        }
    }
}
