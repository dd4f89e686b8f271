using Core.Framework.Extension.System;
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings
{
    /// <summary>
    /// UI thread copy of a drawing. Changes are announced through the two events.
    /// </summary>
    public interface IUIThreadDrawing
    {
        string DrawingId { get; }
        UIThreadDrawingType DrawingType { get; }
        Color Color { get; }
        /// <summary>
        /// Setting a style property does not announce it by itself; RaiseSettingsChanged has to be
        /// called afterwards.
        /// </summary>
        int LineWidth { get; set; }
        int LineDash { get; set; }
        /// <summary>
        /// PointsChanged is for geometry changes and SettingsChanged is for style changes.
        /// </summary>
        event System.Action<IUIThreadDrawing> PointsChanged;
        event System.Action<IUIThreadDrawing> SettingsChanged;

        /// <summary>
        /// Notify that drawing settings are just changed.
        /// </summary>
        void RaiseSettingsChanged();

        /// <summary>
        /// Notify that drawing points are just changed.
        /// </summary>
        void RaisePointsChanged();
    }
}
