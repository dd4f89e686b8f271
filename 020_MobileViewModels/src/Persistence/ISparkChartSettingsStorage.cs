/*
 * Stores the spark chart period setting as a read-write property and exposes a Changed event so
 * listeners can re-read it.
 */
using System;
using JetBrains.Annotations;
using Mobile.ViewModels.Settings;

namespace Mobile.ViewModels.Persistence
{
    /// <summary>
    /// Will always be ready
    /// </summary>
    public interface ISparkChartSettingsStorage
    {
        [UsedImplicitly]
        event Action Changed;

        SparkChartPeriod SparkChartPeriod { get; set; }
    }
}
