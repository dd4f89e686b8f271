/*
 * Repository filter that accepts a drawing whose DrawingType is one of the types given at
 * construction.
 */
using System;
using System.Linq;
using Common.Domain.Repositories.Collections.Filtering;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Panels.Drawings
{
    public class DrawingFilter : IRepositoryItemsFilter<IMainThreadDrawing>
    {
        private readonly DrawingType[] _drawingTypes;

        public DrawingFilter(params DrawingType[] drawingTypes)
        {
            _drawingTypes = drawingTypes;
        }

        public bool MatchesTheFilter(IMainThreadDrawing drawing)
        {
            // Linear scan of the given types; when no types are passed, nothing matches.
            return _drawingTypes.Any(t => drawing.DrawingType == t);
        }

        public event Action Changed;
    }
}
