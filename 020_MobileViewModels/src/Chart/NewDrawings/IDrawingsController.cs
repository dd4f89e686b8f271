/*
 * Declares the new drawings controller, whose whole contract is being disposable.
 */
using System;

namespace Mobile.ViewModels.Chart.NewDrawings
{
    public interface IDrawingsController : IDisposable
    {
    }
}
