using System;
using System.ComponentModel;

namespace Mobile.ViewModels.Settings.Alerts
{
    /// <summary>
    /// One alert row in the notification settings: its title and the email toggle.
    /// </summary>
    public interface IAlertViewModel : INotifyPropertyChanged, IDisposable
    {
        string Title { get; }

        bool IsEmailNotificationsEnabled { get; set; }
    }
}
