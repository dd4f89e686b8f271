/*
 * Shows the current UI language for a language picker and offers a command that opens the
 * selection dialog. Two calculated fields derive the culture name and a display name from the
 * culture service. They are tied to the property names given at creation. Both are refreshed
 * whenever the service reports a culture change. The constructor must run on the main thread, and
 * Dispose unsubscribes and disposes the command.
 */
using System.Globalization;
using Common.ViewModels.Localization;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.CId
{
    [Export(InstanceKind.PerDependency, typeof(ISelectLanguageControlViewModel))]
    public class SelectLanguageControlViewModel : ViewModel, ISelectLanguageControlViewModel
    {
        private readonly ICurrentCultureService _currentCultureService;
        private readonly ICalculatedField<string> _selectedCultureNameField;
        private readonly ICalculatedField<string> _selectedLanguageField;

        public SelectLanguageControlViewModel(ICurrentCultureService currentCultureService, IFactory<IShowSelectLanguageDialogCommand> showSelectLanguageDialogCommandFactory)
        {
            ThreadAssert.IsMain();
            _currentCultureService = currentCultureService;
            ShowSelectLanguageDialogCommand = showSelectLanguageDialogCommandFactory.Create();
            _selectedCultureNameField = CalculatedFields.CreateCalculatedField<string>(this, nameof(SelectedCultureName), () => _currentCultureService.GetCurrentCultureName());
            // The display name comes from the parent of the current culture, passed through
            // Capitalize. For "de-DE" the parent is "de", whose NativeName is "Deutsch".
            _selectedLanguageField = CalculatedFields.CreateCalculatedField<string>(this, nameof(SelectedLanguage), () => new CultureInfo(_currentCultureService.GetCurrentCultureName()).Parent.NativeName.Capitalize());

            _currentCultureService.CurrentCultureChanged += OnCurrentCultureChanged;
        }

        public string SelectedLanguage => _selectedLanguageField.Value;

        public string SelectedCultureName => _selectedCultureNameField.Value;

        public IMobileCommand ShowSelectLanguageDialogCommand { get; }

        private void OnCurrentCultureChanged()
        {
            // Both values derive from the current culture, so both are refreshed on each change.
            _selectedCultureNameField.Refresh();
            _selectedLanguageField.Refresh();
        }

        public void Dispose()
        {
            // Unsubscribing stops the culture service from holding on to this view model.
            _currentCultureService.CurrentCultureChanged -= OnCurrentCultureChanged;
            ShowSelectLanguageDialogCommand.Dispose();
        }
    }
}
