/*
 * Exposes the four edge segments one by one and as an array, together with the size provider
 * members, and is disposable.
 */
using System;
using Mobile.Domain.Drawings.Geometry;

namespace Mobile.ViewModels.Chart.Panels
{
    public interface IBoundaryProvider : ISizeProvider, IDisposable
    {
        Segment Top { get; }
        Segment Left { get; }
        Segment Right { get; }
        Segment Bottom { get; }
        Segment[] Boundaries { get; }
    }
}
