/*
 * Declares the chart settings parameter view model, whose only contract is disposal.
 */
using System;

namespace Mobile.ViewModels.Chart.Settings.Parameters
{
    public interface IParameterViewModel : IDisposable
    {
    }
}
