/*
 * Gives ISizeValuesViewModel a separate type name without new members.
 */
namespace Mobile.ViewModels.Controls.SizeControl.LotsControl
{
    public interface ILotsViewModel : ISizeValuesViewModel
    {
    }
}
