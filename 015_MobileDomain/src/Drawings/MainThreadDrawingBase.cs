/*
 * Shared base for live drawings backed by a memento. Line dash, width and color are not stored in
 * the drawing: each is read from and written to the memento. A setter saves the value, then raises
 * Updated and then SettingsChanged. Subclasses raise only Updated for their own geometric values,
 * so SettingsChanged marks style changes. Instance id and symbol name are copied once at
 * construction.
 */
using System;
using Core.Framework.Extension.System;
using Mobile.Domain.Persistence.Drawings;
using Common.Domain.Extensions;
using Core.Framework.Extension.Extensions;

namespace Mobile.Domain.Drawings
{
    public abstract class MainThreadDrawingBase<TMemento> : IMainThreadDrawing
        where TMemento : DrawingMemento
    {
        protected TMemento Memento { get; }

        protected MainThreadDrawingBase(TMemento memento)
        {
            Memento = memento;
            // Snapshots: a later change to the memento's SymbolName or InstanceId is not reflected
            // by these properties.
            SymbolName = memento.SymbolName;
            InstanceId = memento.InstanceId;
        }

        public int LineDash
        {
            get
            {
                return Memento.LineDash;
            }

            set
            {
                Memento.LineDash = value;
                RaiseUpdated();
                RaiseSettingsChanged();
            }
        }

        public int LineWidth
        {
            get
            {
                return Memento.LineWidth;
            }

            set
            {
                Memento.LineWidth = value;
                RaiseUpdated();
                RaiseSettingsChanged();
            }
        }

        public Color Color
        {
            get
            {
                // Converted on every read, so callers get a fresh value rather than a cached one.
                return Memento.Color.ToPclColor();
            }

            set
            {
                Memento.Color = value.ToColorMemento();
                RaiseUpdated();
                RaiseSettingsChanged();
            }
        }

        public event Action<IMainThreadDrawing> SettingsChanged;

        public string InstanceId { get; }

        public string SymbolName { get; }

        public event Action Updated;

        /// <summary>
        /// Passes this drawing to the handlers so a single handler can serve many drawings.
        /// </summary>
        protected void RaiseSettingsChanged()
        {
            SettingsChanged.Raise<IMainThreadDrawing>(this);
        }

        protected void RaiseUpdated()
        {
            Updated.Raise();
        }

        public abstract DrawingType DrawingType { get; }
    }
}
