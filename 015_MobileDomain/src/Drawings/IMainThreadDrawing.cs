/*
 * Declares the contract shared by drawings: a string id, symbol, kind, line dash, width and Color.
 * It raises Updated without arguments and SettingsChanged with the drawing that changed.
 */
using System;
using Core.Framework.Extension.System;

namespace Mobile.Domain.Drawings
{
    public interface IMainThreadDrawing
    {
        string InstanceId { get; }
        string SymbolName { get; }
        DrawingType DrawingType { get; }
        int LineDash { get; set; }
        int LineWidth { get; set; }
        Color Color { get; set; }
        event Action Updated;
        event Action<IMainThreadDrawing> SettingsChanged;
    }
}
