/*
 * Creates a range view model from initial ends and its bounds.
 */
namespace Mobile.ViewModels.Controls.RangeSlider
{
    public interface IRangeViewModelFactory
    {
        IRangeViewModel Create(decimal from, decimal to, decimal minValue, decimal maxValue);
    }
}
