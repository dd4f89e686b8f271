/*
 * Separate type for ISizeValuesViewModel; it declares no members itself.
 */
namespace Mobile.ViewModels.Controls.SizeControl.UnitsControl
{
    public interface IUnitsViewModel : ISizeValuesViewModel
    {
    }
}
