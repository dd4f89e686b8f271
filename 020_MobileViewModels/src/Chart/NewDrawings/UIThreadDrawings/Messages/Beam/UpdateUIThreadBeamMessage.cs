/*
 * Holds a beam's style and display settings for the UI thread. Values are set through properties
 * after construction, unlike the Fibonacci settings message, which takes every value in its
 * constructor.
 */
using Core.Framework.Extension.System;
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.Messages.Beam
{
    public class UpdateUIThreadBeamMessage : UpdateDrawingSettingsMessageBase
    {
        public UpdateUIThreadBeamMessage(string drawingId) : base(drawingId, UIThreadDrawingType.Beam)
        {
        }

        public Color Color { get; set; }

        public int LineDash { get; set; }

        public int LineWidth { get; set; }

        public bool ShowAngle { get; set; }

        public bool ExtendToInfinity { get; set; }
    }
}
