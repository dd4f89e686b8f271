/*
 * An ISizeValuesViewModel under its own name, adding no members.
 */
namespace Mobile.ViewModels.Controls.SizeControl.StakeControl
{
    public interface IStakeViewModel : ISizeValuesViewModel
    {
    }
}
