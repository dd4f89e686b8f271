/*
 * Stored form of the custom palette; Colors starts empty, so a first restore yields white slots.
 */
using System.Collections.Generic;
using Common.Domain.Persistence;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Palette
{
    public class CustomColorsPaletteServiceMemento : IRootMemento
    {
        public List<ColorMemento> Colors { get; set; } = new List<ColorMemento>();
    }
}
