/*
 * Holds the currently selected drawing for code running on the main thread. Both accessors assert
 * the main thread, and setting a different instance raises Changed, so subscribers are notified on
 * the main thread.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Panels.Drawings
{
    [Export(InstanceKind.Single, "Chart", typeof(ISelectedDrawingMainThreadService))]
    public class SelectedDrawingMainThreadService : ISelectedDrawingMainThreadService
    {
        private IMainThreadDrawing _selectedDrawing;

        public IMainThreadDrawing SelectedDrawing
        {
            get
            {
                ThreadAssert.IsMain();

                return _selectedDrawing;
            }
            set
            {
                ThreadAssert.IsMain();

                // Reassigning the same instance does nothing and raises no event.
                if (ReferenceEquals(value, _selectedDrawing))
                {
                    return;
                }

                _selectedDrawing = value;

                Changed.Raise();
            }
        }

        public event Action Changed;
    }
}
