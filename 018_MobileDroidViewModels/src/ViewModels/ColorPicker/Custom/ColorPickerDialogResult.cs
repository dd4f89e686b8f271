/*
 * Outcome of a color picker dialog: the private constructor lets only the nested types derive, so
 * a result is either a chosen color or a switch to the other picker mode.
 */
using Core.Framework.Extension.System;

namespace Mobile.Droid.ViewModels.ViewModels.ColorPicker.Custom
{
    public class ColorPickerDialogResult
    {
        private ColorPickerDialogResult() { }

        public class ColorSelected : ColorPickerDialogResult
        {
            public ColorSelected(Color color)
            {
                Color = color;
            }
            public Color Color { get; }
        }

        public class SwitchedToDifferentMode : ColorPickerDialogResult
        {
        }
    }
}
