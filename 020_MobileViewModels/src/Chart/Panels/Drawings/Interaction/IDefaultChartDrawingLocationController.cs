/*
 * Declares the default chart drawing location controller, whose only contract is disposal.
 */
using System;

namespace Mobile.ViewModels.Chart.Panels.Drawings.Interaction
{
    public interface IDefaultChartDrawingLocationController : IDisposable
    {
    }
}
