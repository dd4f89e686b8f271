/*
 * Binds a color area model to the UI and keeps color and position in sync in both directions.
 * Setting ColorAreaPosition or ColorScalePosition pushes the positions into the model and
 * refreshes MainColor and CurrentColor. ResetCurrentColor sets a color on the model and pulls its
 * positions back. A shared Flag blocks re-entry, so updates made in one direction are not fed back
 * into the other.
 */
using System.Collections.Generic;
using Core.Framework.Extension.Chart;
using Core.Framework.Extension.System;
using Core.Mapper;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models;
using Mobile.ViewModels.Settings.Alerts;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.ColorArea
{
	public class ColorAreaViewModel : ViewModel, IColorAreaViewModel
    {
        private readonly IColorArea _colorArea;
        /// <summary>
        /// Set while either sync direction runs; both directions return early when it is already
        /// set.
        /// </summary>
        private readonly Flag _updatingColorFlag = new Flag();
        
        private readonly Common.ViewModels.Threading.ICalculatedField<Color> _currentColor;
        private readonly Common.ViewModels.Threading.ICalculatedField<Color> _mainColor;

        public Color CurrentColor => _currentColor.Value;

        public Color MainColor => _mainColor.Value;
        public IReadOnlyList<ColorRange> ColorScale { get; }

        public Point ColorAreaPosition
        {
            get => _colorAreaPosition.Get();
            set => _colorAreaPosition.Set(value);
        }

        public double ColorScalePosition
        {
            get => _colorScalePosition.Get();
            set => _colorScalePosition.Set(value);
        }

        private readonly Mobile.ViewModels.Threading.IMobileThreadSafeField<Point> _colorAreaPosition;
        private readonly Mobile.ViewModels.Threading.IMobileThreadSafeField<double> _colorScalePosition;

        /// <summary>
        /// Explicit interface member that forwards to the public method, so both call paths share
        /// the re-entry guard.
        /// </summary>
        void IColorAreaViewModel.ResetCurrentColor(in Color color)
        {
            ResetCurrentColor(color);
        }

        public ColorAreaViewModel(IColorArea colorArea)
        {
            _colorArea = colorArea;

            _mainColor = Common.ViewModels.Threading.CalculatedFields.CreateCalculatedField(this, nameof(MainColor),
                    () => _colorArea.MainColor);

            _currentColor = Common.ViewModels.Threading.CalculatedFields.CreateCalculatedField(this, nameof(CurrentColor),
                    () => _colorArea.CurrentColor);

            ColorScale = _colorArea.ColorScale.ColorRanges;

            // Seeded from the model's current positions, so the first read matches the model
            // without running a sync.
            _colorAreaPosition = Mobile.ViewModels.Threading.MobileThreadSafeFields.CreateMutable(
                    this, _colorArea.ColorAreaPosition, OnColoAreaPositionChanged);

            _colorScalePosition = Mobile.ViewModels.Threading.MobileThreadSafeFields.CreateMutable(
                    this, _colorArea.ColorScalePosition, OnColorScalePositionChanged);
        }

        public void ResetCurrentColor(in Color currentColor)
        {
            if (_updatingColorFlag.IsSet)
            {
                return;
            }
            
            using (_updatingColorFlag.Set())
            {
                _colorArea.SetColor(currentColor);

                // These assignments may fire the position callbacks. Because the flag is set,
                // UpdateColorsFromPosition returns early, so the exact color just set is not
                // recomputed from the positions.
                ColorAreaPosition = _colorArea.ColorAreaPosition;
                ColorScalePosition = _colorArea.ColorScalePosition;
                
                _mainColor.Refresh();
                _currentColor.Refresh();
            }
        }

        private void OnColorScalePositionChanged()
        {
            UpdateColorsFromPosition();
        }

        private void OnColoAreaPositionChanged()
        {
            UpdateColorsFromPosition();
        }

        private void UpdateColorsFromPosition()
        {
            if (_updatingColorFlag.IsSet)
            {
                return;
            }
            
            using (_updatingColorFlag.Set())
            {
                // Scale position and area position are passed together, so moving either slider
                // recomputes both colors.
                _colorArea.SetPosition(ColorScalePosition, ColorAreaPosition);

                _currentColor.Refresh();
                _mainColor.Refresh();
            }
        }

        public void Dispose()
        {
            // Only the two mutable fields are disposed; the color area model is not disposed here.
            _colorAreaPosition.Dispose();
            _colorScalePosition.Dispose();
        }
	}
}
