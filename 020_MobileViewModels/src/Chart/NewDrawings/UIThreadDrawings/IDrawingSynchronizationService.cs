/*
 * Declares the UI-thread drawing synchronization service as disposable, with no other members.
 */
using System;

namespace Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings
{
    public interface IDrawingSynchronizationService : IDisposable
    {
    }
}
