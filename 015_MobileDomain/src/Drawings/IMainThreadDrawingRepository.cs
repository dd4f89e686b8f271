/*
 * Holds drawings as repository items; AddDrawing takes only a symbol name and a kind, while Remove
 * takes an existing drawing.
 */
using Common.Domain.Repositories.Collections;

namespace Mobile.Domain.Drawings
{
    public interface IMainThreadDrawingRepository
    {
        IRepositoryItems<IMainThreadDrawing> Items { get; }

        void AddDrawing(string symbolName, DrawingType drawingType);
        void Remove(IMainThreadDrawing drawing);
    }
}
