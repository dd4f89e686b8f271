/*
 * Presents one row of five fixed palette colours. When one of the colours reports being selected,
 * the row clears its other four colours. It then raises its own WasSelected with itself as the
 * argument, so a listener can tell which row changed. Other code can query the selected colour,
 * select a slot by colour value, or clear the whole row with DeselectAll.
 */
using System;
using System.Linq;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Dialogs.ColorPicker.Standard.Palette;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Controls.ColorPicker.Standard.Row
{
    public class StandardColorPickerRowViewModel : ViewModel, IStandardColorPickerRowViewModel
    {
        /// <summary>
        /// The five colour view models in slot order, used by every lookup and loop below.
        /// </summary>
        private readonly IColorViewModel[] _colorViewModels;

        public StandardColorPickerRowViewModel(IColorPaletteRow colorPaletteRow, IColorViewModelFactory colorViewModelFactory)
        {
            ColorViewModel1 = colorViewModelFactory.Create(colorPaletteRow.Color1);
            ColorViewModel2 = colorViewModelFactory.Create(colorPaletteRow.Color2);
            ColorViewModel3 = colorViewModelFactory.Create(colorPaletteRow.Color3);
            ColorViewModel4 = colorViewModelFactory.Create(colorPaletteRow.Color4);
            ColorViewModel5 = colorViewModelFactory.Create(colorPaletteRow.Color5);

            _colorViewModels = new[] {ColorViewModel1, ColorViewModel2, ColorViewModel3, ColorViewModel4, ColorViewModel5};

            SubscribeToAllViewModels();
        }

        public IColorViewModel ColorViewModel1 { get; }
        
        public IColorViewModel ColorViewModel2 { get; }
        
        public IColorViewModel ColorViewModel3 { get; }
        
        public IColorViewModel ColorViewModel4 { get; }
        
        public IColorViewModel ColorViewModel5 { get; }

        public bool TryGetSelectedColor(out Color? color)
        {
            // The first selected slot's colour, or null with false when no slot is selected.
            color = _colorViewModels.FirstOrDefault(model => model.IsSelected)?.Color;
            return color.HasValue;
        }

        public bool TrySelectColor(Color color)
        {
            // Only the first slot with an equal colour is marked; with no match the row is left
            // unchanged and false is returned.
            var colorViewModel = _colorViewModels.FirstOrDefault(model => model.Color == color);
            if(colorViewModel == null)
            {
                return false;
            }

            colorViewModel.IsSelected = true;
            return true;
        }

        public event Action<IStandardColorPickerRowViewModel>? WasSelected;

        public void DeselectAll()
        {
            // Sets IsSelected to false on all five slots, with no check of their current state.
            foreach (var colorViewModel in _colorViewModels)
            {
                colorViewModel.IsSelected = false;
            }
        }

        private void SubscribeToAllViewModels()
        {
            foreach (var colorViewModel in _colorViewModels)
            {
                colorViewModel.WasSelected += OnColorViewModelWasSelected;
            }
        }

        private void UnsubscribeToAllViewModels()
        {
            foreach (var colorViewModel in _colorViewModels)
            {
                colorViewModel.WasSelected -= OnColorViewModelWasSelected;
            }
        }

        private void OnColorViewModelWasSelected(IColorViewModel selectedColorViewModel)
        {
            foreach (var colorViewModel in _colorViewModels)
            {
                // Every other slot is set unselected directly, without first checking whether it
                // was selected.
                if (colorViewModel != selectedColorViewModel)
                {
                    colorViewModel.IsSelected = false;
                }
            }

            // Raised after the other slots are cleared, so a listener already sees this row with a
            // single selection.
            WasSelected.Raise(this);
        }
        
        public void Dispose()
        {
            // Handlers are removed before the colour view models are disposed.
            UnsubscribeToAllViewModels();
            _colorViewModels.DisposeAll();
        }
    }
}
