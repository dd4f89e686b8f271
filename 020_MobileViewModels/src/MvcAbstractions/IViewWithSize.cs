/*
 * Extends IView with an integer width and height and a SizeChanged event.
 */
using System;

namespace Mobile.ViewModels.MvcAbstractions
{
    public interface IViewWithSize : IView
    {
        event Action SizeChanged;
        
        int Width { get; }

        int Height { get; }
    }
}
