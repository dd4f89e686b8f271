/*
 * Asks the user to choose a drawing type from a single-choice dialog that lists every DrawingType
 * value, each shown by its display name. The result is the dialog service's own DialogResult,
 * returned without awaiting or changing it.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Drawings;

namespace Mobile.ViewModels.Services.Dialogs
{
    [Export(InstanceKind.Single, typeof(ISelectDrawingTypeDialogService))]
    public class SelectDrawingTypeDialogService : ISelectDrawingTypeDialogService
    {
        private readonly IDialogService _dialogService;

        public SelectDrawingTypeDialogService(IDialogService dialogService)
        {
            _dialogService = dialogService;
        }

        public Task<DialogResult<DrawingType>> Show()
        {
            var availableTypes = Enum.GetValues(typeof(DrawingType)).Cast<DrawingType>().ToArray();
            return _dialogService.ShowSingleChoiceItemsDialogAsync(
                MobileStrings.AddDrawing,
                availableTypes,
                availableTypes.First(),
                drawingType => drawingType.ToDisplayName());
        }
    }
}
