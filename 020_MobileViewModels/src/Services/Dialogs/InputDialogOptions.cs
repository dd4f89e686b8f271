/*
 * Holds the settings for an input dialog: the title is fixed at construction, while the buttons,
 * initial text, description and validator can be changed afterwards.
 */
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Services.Dialogs
{
    public class InputDialogOptions
    {
        public InputDialogOptions(string title)
        {
            Title = title;
            // Defaults are the localized OK and Cancel captions, empty input and description
            // texts, and a DefaultDialogTextValidator, so callers only set what differs.
            OkButton = MobileStrings.OK;
            CancelButton = MobileStrings.Cancel;
            DefaultInputText = string.Empty;
            Description = string.Empty;
            Validator = new DefaultDialogTextValidator();
        }

        public string Title { get; }
        public string OkButton { get; set; }
        public string CancelButton { get; set; }
        public string DefaultInputText { get; set; }
        public string Description { get; set; }
        public IDialogTextValidator Validator { get; set; }
    }
}
