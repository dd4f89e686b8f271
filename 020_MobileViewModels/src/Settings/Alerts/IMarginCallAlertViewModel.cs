using System.Collections.Generic;
using Common.ViewModels.EmailAlerts.MarginCallAlerts;

namespace Mobile.ViewModels.Settings.Alerts
{
    /// <summary>
    /// Margin call alert row; the user picks the margin level from DefaultMarginLevels.
    /// </summary>
    public interface IMarginCallAlertViewModel : IAlertViewModel
    {
        IEnumerable<MarginLevel> DefaultMarginLevels { get; }

        MarginLevel SelectedMarginLevel { get; set; }
    }
}
