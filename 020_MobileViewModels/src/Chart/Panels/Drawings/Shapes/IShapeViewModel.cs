using System.ComponentModel;

namespace Mobile.ViewModels.Chart.Panels.Drawings.Shapes
{
    /// <summary>
    /// A part of a drawing the user can tap and drag: a line or a marker.
    /// </summary>
    public interface IShapeViewModel : INotifyPropertyChanged
    {
    }
}
