/*
 * An ILotsViewModel under its own name, adding no members.
 */
using Mobile.ViewModels.Controls.SizeControl.LotsControl;

namespace Mobile.ViewModels.Controls.SizeControl.FakeStakeControl
{
    public interface IFakeStakeViewModel : ILotsViewModel
    {
    }
}
