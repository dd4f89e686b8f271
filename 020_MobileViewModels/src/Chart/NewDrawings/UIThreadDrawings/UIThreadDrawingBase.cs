/*
 * Shared state for UI-thread drawings: identity fixed at construction, settable line style, and
 * two events through which listeners learn about settings or point changes.
 */
using System;
using Core.Framework.Extension;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.System;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings
{
    public abstract class UIThreadDrawingBase : IUIThreadDrawing
    {
        protected UIThreadDrawingBase(string drawingId, UIThreadDrawingType drawingType)
        {
            DrawingId = drawingId;
            DrawingType = drawingType;
        }

        public string DrawingId { get; }

        public UIThreadDrawingType DrawingType { get; }

        public Color Color { get; set; }

        public int LineWidth { get; set; }

        public int LineDash { get; set; }

        /// <summary>
        /// This class never raises either event by itself; the repository calls
        /// RaiseSettingsChanged after applying a settings message.
        /// </summary>
        public void RaiseSettingsChanged() => SettingsChanged.Raise(this);

        public event Action<IUIThreadDrawing> SettingsChanged;
        public event Action<IUIThreadDrawing> PointsChanged;

        public void RaisePointsChanged() => PointsChanged.Raise(this);
    }
}
