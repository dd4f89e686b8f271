/*
 * Holds the optional color that a color picker opens with; it may be absent.
 */
using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Controls.ColorPicker
{
    public class ColorPickerViewModelParameters
    {
        public Color? CurrentColor { get; set; }
    }
}
