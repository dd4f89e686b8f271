/*
 * Pairs a colour channel with its byte value, so sorting channels by value keeps each value
 * attached to its channel.
 */
namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.ColorParts
{
    public readonly struct ColorPartWithValue
    {
        public ColorPart ColorPart { get; }

        public byte Value { get; }

        public ColorPartWithValue(ColorPart colorPart, byte value)
        {
            ColorPart = colorPart;
            Value = value;
        }
    }
}
