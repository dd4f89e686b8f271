/*
 * Decides which main-thread drawings are mirrored to a UI-thread drawing repository: a drawing
 * passes only if its symbol name equals the current symbol and its type is not in a fixed
 * exclusion list.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings
{
    [Export(InstanceKind.PerDependency, typeof(IDrawingForUIThreadFilter))]
    public class DrawingForUIThreadFilter : IDrawingForUIThreadFilter
    {
        private readonly Func<string> _symbolName;

        private readonly List<DrawingType> _notSupportedDrawingTypes = new List<DrawingType>
        {
            DrawingType.EquidistantPriceChannel,
            DrawingType.HorizontalLine,
            DrawingType.VerticalLine,
            DrawingType.Rectangle
        };

        public DrawingForUIThreadFilter(Func<string> symbolName)
        {
            _symbolName = symbolName;
        }

        /// <summary>
        /// The symbol delegate is called on every check, so matching follows whatever symbol it
        /// returns at that moment.
        /// </summary>
        public Boolean Matches(IMainThreadDrawing drawing) => drawing.SymbolName == _symbolName() && !_notSupportedDrawingTypes.Contains(drawing.DrawingType);
    }
}
