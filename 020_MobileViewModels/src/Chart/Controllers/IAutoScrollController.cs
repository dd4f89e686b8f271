/*
 * Declares the chart auto-scroll controller, whose whole contract is being disposable.
 */
using System;

namespace Mobile.ViewModels.Chart.Controllers
{
    public interface IAutoScrollController : IDisposable
    {
    }
}
