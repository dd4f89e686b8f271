/*
 * A blotter item view model carrying only a numeric ProtocolEventType.
 */
namespace Mobile.ViewModels.Blotter.Items.Unknown
{
    public interface IUnknownBlotterItemViewModel : IBlotterItemViewModel
    {
        long ProtocolEventType { get; }
    }
}
