/*
 * Runs a custom colour picker made of five recent-colour slots and one colour area that edits the
 * selected slot. The constructor restores five colours from the palette service, selects the slot
 * that holds the incoming colour (or else the first slot), and loads that colour into the area.
 * After that, two event paths keep the slots and the area in step. Picking a slot clears the other
 * slots and loads its colour into the area. Each change of the area's current colour is written
 * into the selected slot. PersistPalette hands the slot colours back to the service in slot order.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.System;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.ColorPicker.Custom.ColorArea;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Palette;
using System.Linq;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom
{
    /// <summary>
    /// PerDependency, so each picker gets its own colour area and recent
    /// colours.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(ICustomColorPickerViewModel))]
    public class CustomColorPickerViewModel : ViewModel, ICustomColorPickerViewModel
    {
        private readonly ICustomColorsPaletteService _customColorsPaletteService;
        private readonly IColorArea _colorArea;

        /// <summary>
        /// The five slot view models in slot order, so the loops treat ColorViewModel1 to
        /// ColorViewModel5 alike; the constructor marks one of them selected.
        /// </summary>
        private readonly IColorViewModel[] _colorViewModels;

        public CustomColorPickerViewModel(ColorPickerViewModelParameters parameters,
            IColorAreaFactory colorAreaFactory, 
            IColorAreaViewModelFactory colorAreaViewModelFactory, 
            IColorViewModelFactory colorViewModelFactory, 
            ICustomColorsPaletteService customColorsPaletteService)
        {
            _customColorsPaletteService = customColorsPaletteService;
            _colorArea = colorAreaFactory.Create();
            ColorAreaViewModel = colorAreaViewModelFactory.Create(_colorArea);

            // Gives back five colours; when CurrentColor is set and not yet stored, it comes first
            // and the stored colours shift back one slot, so the match below finds it in
            // ColorViewModel1.
            _customColorsPaletteService.RestorePalette(parameters.CurrentColor, out var colorPalette);
            
            ColorViewModel1 = colorViewModelFactory.Create(colorPalette.Color1);
            ColorViewModel2 = colorViewModelFactory.Create(colorPalette.Color2);
            ColorViewModel3 = colorViewModelFactory.Create(colorPalette.Color3);
            ColorViewModel4 = colorViewModelFactory.Create(colorPalette.Color4);
            ColorViewModel5 = colorViewModelFactory.Create(colorPalette.Color5);

            _colorViewModels = new[] {ColorViewModel1, ColorViewModel2, ColorViewModel3, ColorViewModel4, ColorViewModel5};

            // Picks the first slot equal to the incoming colour; a null CurrentColor or no match
            // falls back to slot 1. With slots A, X, B and CurrentColor X, slot 2 is selected.
            var colorViewModelToSelect = _colorViewModels.FirstOrDefault(model => model.Color == parameters.CurrentColor) ?? ColorViewModel1;
            colorViewModelToSelect.IsSelected = true;
            // Loads the selected slot's colour into the area, so the area shows what that slot
            // holds when the picker opens.
            ColorAreaViewModel.ResetCurrentColor(colorViewModelToSelect.Color);

            // Handlers are attached only after the selection and reset above, so nothing raised
            // during setup reaches them.
            SubscribeToAllRecentColorViewModels();
            _colorArea.CurrentColorChanged += OnColorAreaCurrentColorChanged;
        }

        public IColorViewModel ColorViewModel1 { get; }
        
        public IColorViewModel ColorViewModel2 { get; }
        
        public IColorViewModel ColorViewModel3 { get; }
        
        public IColorViewModel ColorViewModel4 { get; }
        
        public IColorViewModel ColorViewModel5 { get; }

        public IColorAreaViewModel ColorAreaViewModel { get; }

        /// <summary>
        /// Saves the current slot colours in slot order; Dispose does not call this, so edits are
        /// kept only if it runs before disposal.
        /// </summary>
        public void PersistPalette()
        {
            var palette = new ColorPalette(ColorViewModel1.Color, ColorViewModel2.Color, ColorViewModel3.Color,
                ColorViewModel4.Color, ColorViewModel5.Color);
            _customColorsPaletteService.PersistPalette(palette);
        }

        private void OnColorAreaCurrentColorChanged()
        {
            // Writes the area's new colour into whichever slot is selected; with no slot selected
            // the change stays in the area only. Moving the area to red while slot 3 is selected
            // makes slot 3 red.
            var selectedColorViewModel = _colorViewModels.FirstOrDefault(model => model.IsSelected);
            if(selectedColorViewModel != null)
            {
                selectedColorViewModel.Color = _colorArea.CurrentColor;
            }
        }

        private void SubscribeToAllRecentColorViewModels()
        {
            foreach (var colorViewModel in _colorViewModels)
            {
                colorViewModel.WasSelected += OnViewModelWasSelected;
            }
        }

        private void UnsubscribeFromAllRecentColorViewModels()
        {
            foreach (var colorViewModel in _colorViewModels)
            {
                colorViewModel.WasSelected -= OnViewModelWasSelected;
            }
        }

        /// <summary>
        /// Keeps a single selection: every other slot that is still selected is cleared, then the
        /// area is reset to the picked slot's colour, so later area edits land in that slot.
        /// </summary>
        private void OnViewModelWasSelected(IColorViewModel selectedViewModel)
        {
            foreach (var colorViewModel in _colorViewModels)
            {
                if (colorViewModel != selectedViewModel && colorViewModel.IsSelected)
                {
                    colorViewModel.IsSelected = false;
                }
            }

            ColorAreaViewModel.ResetCurrentColor(selectedViewModel.Color);
        }

        /// <summary>
        /// Detaches both handlers before disposing the slots and the area view model, so later
        /// events no longer reach this instance.
        /// </summary>
        public void Dispose()
        {
            _colorArea.CurrentColorChanged -= OnColorAreaCurrentColorChanged;
            UnsubscribeFromAllRecentColorViewModels();
            _colorViewModels.DisposeAll();
            ColorAreaViewModel.Dispose();
        }
    }
}
