/*
 * Builds a five-row standard color picker from the palette provider, with one row view model per
 * palette row. On construction it selects the requested color if a row contains it, and otherwise
 * the first color of the first row. It then listens to every row so that a selection in one row
 * clears the others. GetSelectedColor asks the rows in order and returns the first selection it
 * finds.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.ColorPicker.Standard.Row;
using Mobile.ViewModels.Services.Dialogs.ColorPicker.Standard.Palette;
using static Core.Framework.Extension.Extensions.EnumerableExtensions;

namespace Mobile.ViewModels.Controls.ColorPicker.Standard
{
    [Export(InstanceKind.PerDependency, typeof(IStandardColorPickerViewModel))]
    public class StandardColorPickerViewModel : ViewModel, IStandardColorPickerViewModel
    {
        private readonly IStandardColorPickerRowViewModel[] _rowViewModels;


        public StandardColorPickerViewModel(ColorPickerViewModelParameters colorPickerViewModelParameters,
            IStandardColorPaletteProvider colorPaletteProvider,
            IStandardColorPickerRowViewModelFactory standardColorPickerRowViewModelFactory)
        {
            var colorPalette = colorPaletteProvider.GetColorPalette();
            RowViewModel1 = standardColorPickerRowViewModelFactory.Create(colorPalette.Row1);
            RowViewModel2 = standardColorPickerRowViewModelFactory.Create(colorPalette.Row2);
            RowViewModel3 = standardColorPickerRowViewModelFactory.Create(colorPalette.Row3);
            RowViewModel4 = standardColorPickerRowViewModelFactory.Create(colorPalette.Row4);
            RowViewModel5 = standardColorPickerRowViewModelFactory.Create(colorPalette.Row5);

            // The array fixes the row order for lookup, selection, subscription and disposal.
            // Earlier rows win in GetSelectedColor and TrySelectColor.
            _rowViewModels = new[]
            {
                RowViewModel1, RowViewModel2, RowViewModel3, RowViewModel4, RowViewModel5
            };

            // The initial selection runs before subscribing, so it does not trigger
            // OnRowViewModelWasSelected.
            InitializeSelectedColor(colorPickerViewModelParameters);

            SubscribeToAllViewModels();
        }


        public IStandardColorPickerRowViewModel RowViewModel1 { get; }
        public IStandardColorPickerRowViewModel RowViewModel2 { get; }
        public IStandardColorPickerRowViewModel RowViewModel3 { get; }
        public IStandardColorPickerRowViewModel RowViewModel4 { get; }
        public IStandardColorPickerRowViewModel RowViewModel5 { get; }

        public Color? GetSelectedColor()
        {
            // Rows are checked from RowViewModel1 to RowViewModel5. Null means no row reports a
            // selection.
            foreach (var viewModel in _rowViewModels)
            {
                if (viewModel.TryGetSelectedColor(out var selectedColor))
                {
                    return selectedColor;
                }
            }

            return null;
        }


        private void SubscribeToAllViewModels()
        {
            foreach (var viewModel in _rowViewModels)
            {
                viewModel.WasSelected += OnRowViewModelWasSelected;
            }
        }

        private void UnsubscribeToAllViewModels()
        {
            foreach (var viewModel in _rowViewModels)
            {
                viewModel.WasSelected -= OnRowViewModelWasSelected;
            }
        }

        private void OnRowViewModelWasSelected(IStandardColorPickerRowViewModel selectedViewModel)
        {
            // The row that raised the event is matched by reference and skipped, and DeselectAll
            // is called on the other four.
            foreach (var viewModel in _rowViewModels)
            {
                if (ReferenceEquals(viewModel, selectedViewModel))
                {
                    continue;
                }

                viewModel.DeselectAll();
            }
        }


        private void InitializeSelectedColor(ColorPickerViewModelParameters colorPickerViewModelParameters)
        {
            var hasColorFromParameters = false;
            // If CurrentColor is null, or no row accepts it, hasColorFromParameters stays false
            // and the first swatch of the first row is selected.
            if (colorPickerViewModelParameters.CurrentColor.HasValue)
            {
                hasColorFromParameters = TrySelectColor(colorPickerViewModelParameters.CurrentColor.Value);
            }

            if (!hasColorFromParameters)
            {
                RowViewModel1.ColorViewModel1.IsSelected = true;
            }
        }

        private bool TrySelectColor(Color color)
        {
            // The loop stops at the first row whose TrySelectColor succeeds, so later rows are
            // never asked even if they hold the same color.
            foreach (var viewModel in _rowViewModels)
            {
                if (viewModel.TrySelectColor(color))
                {
                    return true;
                }
            }

            return false;
        }


        public void Dispose()
        {
            // Handlers are detached before disposal, so no row keeps a reference to this view
            // model's handler.
            UnsubscribeToAllViewModels();

            _rowViewModels.DisposeAll();
        }
    }
}
