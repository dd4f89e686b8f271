/*
 * Declares a vertical line drawing anchored at a nullable, settable DateTime.
 */
using System;

namespace Mobile.Domain.Drawings.VerticalLine
{
    public interface IVerticalLine : IMainThreadDrawing
    {
        DateTime? DateTime { get; set; }
    }
}
